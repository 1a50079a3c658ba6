// Stand-in for Xamarin.Essentials (its build for this machine throws): the browser is the
// phone's, so this reports the address, one line on Console.Out.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.Out.WriteLine("Browser: " + uri);
            return Task.CompletedTask;
        }
    }
}
