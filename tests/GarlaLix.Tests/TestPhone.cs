using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarlaLix.Tests
{
    /// <summary>
    /// Starts the app as the launcher does, on a phone of its own (a fresh HOME), with the app pointed at the stand-in
    /// service through its setting.
    /// </summary>
    public static class TestPhone
    {
        public static readonly LuckService.Server Service;

        static TestPhone()
        {
            Service = new LuckService.Server(0).Start();
            Environment.SetEnvironmentVariable("GARLALIX_SERVICE_URL", Service.Url);
        }

        public static string Home { get; private set; }

        /// <summary>A first start on a new phone.</summary>
        public static Activity StartNew()
        {
            Home = Directory.CreateTempSubdirectory("garlalix-").FullName;
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("GARLALIX_AIRPLANE_MODE", null);
            return Restart();
        }

        /// <summary>The app started again on the same phone.</summary>
        public static Activity Restart() => Launcher.Phone.Start();

        public static string DatabasePath => Path.Combine(Home, "Documents", "fortune.sqlite");

        public static Page TopPage
        {
            get
            {
                var modals = Application.Current.MainPage.Navigation.ModalStack;
                return modals.Count > 0 ? modals[modals.Count - 1] : Application.Current.MainPage;
            }
        }

        /// <summary>The page shown in the detail of the side menu page on top.</summary>
        public static Page DetailPage => ((NavigationPage)((FlyoutPage)TopPage).Detail).CurrentPage;

        public static string ScreenText => string.Join("\n", Launcher.Phone.Screen());

        /// <summary>A tap on the view, as its tap gesture recognizers get it.</summary>
        public static void Tap(View view)
        {
            foreach (var g in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                g.SendTapped(view);
        }

        /// <summary>Waits for work the app runs off the main thread (service calls) to show its result.</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                // The screen is read only on timing out: the app may still be changing it off the main thread.
                if (DateTime.Now >= until)
                    Assert.Fail("timed out; screen:\n" + ScreenText);
                Thread.Sleep(20);
            }
        }
    }
}
