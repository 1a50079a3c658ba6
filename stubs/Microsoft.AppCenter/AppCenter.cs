// Stand-in for Microsoft.AppCenter (not served here): starting the telemetry services only
// writes a line to Console.Out.
using System;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Console.Out.WriteLine("AppCenter.Start: " + string.Join(", ", services.Select(service => service.Name)));
        }
    }
}
