// Stand-in for Xamarin.Essentials (its build for this machine throws): network state read from
// this machine's network interfaces. GARLALIX_AIRPLANE_MODE=1 turns the network off.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var interfaces = ActiveInterfaces().ToList();
                // Internet is reported for any active non-loopback interface, with no test that
                // the internet can be reached, unlike the phone's connectivity service.
                if (interfaces.Any(item => item.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                    return NetworkAccess.Internet;
                return interfaces.Count > 0 ? NetworkAccess.Local : NetworkAccess.None;
            }
        }

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            ActiveInterfaces()
                .Where(item => item.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(item => ToProfile(item.NetworkInterfaceType))
                .Distinct()
                .ToList();

        // Loopback is counted whatever its status: Linux reports it as Unknown rather than Up.
        private static IEnumerable<NetworkInterface> ActiveInterfaces()
        {
            if (Environment.GetEnvironmentVariable("GARLALIX_AIRPLANE_MODE") == "1")
                return Enumerable.Empty<NetworkInterface>();
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(item => item.OperationalStatus == OperationalStatus.Up
                    || item.NetworkInterfaceType == NetworkInterfaceType.Loopback);
        }

        /// <summary>
        /// Bluetooth is never returned here, though Essentials can report it for a Bluetooth
        /// connection.
        /// </summary>
        private static ConnectionProfile ToProfile(NetworkInterfaceType type)
        {
            switch (type)
            {
                case NetworkInterfaceType.Wireless80211:
                    return ConnectionProfile.WiFi;
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.Ethernet3Megabit:
                case NetworkInterfaceType.FastEthernetFx:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.GigabitEthernet:
                    return ConnectionProfile.Ethernet;
                case NetworkInterfaceType.Wwanpp:
                case NetworkInterfaceType.Wwanpp2:
                    return ConnectionProfile.Cellular;
                default:
                    return ConnectionProfile.Unknown;
            }
        }
    }
}
