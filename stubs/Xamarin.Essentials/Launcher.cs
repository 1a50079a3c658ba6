// Stand-in for Xamarin.Essentials (its build for this machine throws): the store app is the
// phone's, so this reports the address, one line on Console.Out.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.Out.WriteLine("Launcher: " + uri);
            return Task.CompletedTask;
        }
    }
}
