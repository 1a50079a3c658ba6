/*
 * Tests the side menu and the app's popups. Menu items are tapped through the drawer's ListView.
 * Actions that leave the app are checked by the text they print, captured with Printed. Popups are
 * read as the last entry of Popups and pressed with Click; all three helpers come from
 * AccountTests. The back-button tests cover the like-the-app prompt, whose count builds up across
 * restarts, and the double-press exit, which runs in a child process because leaving ends the
 * process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Pages;
using GarlaLix.Views;
using GarlaLix.Views.PopUpPage;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static GarlaLix.Tests.AccountTests;

namespace GarlaLix.Tests
{
    public class MenuTests
    {
        const string StorePage = "http://play.google.com/store/apps/details?id=com.garlalix.app";

        /// <summary>
        /// Finds the row by its MasterPageItem title and raises the row tap with its index, as a
        /// user tap would. The sidebar must be the top page, and First throws if no row has that
        /// title.
        /// </summary>
        internal static void TapMenu(string title)
        {
            var menu = ((SideBar)TestPhone.TopPage).FindByName<ListView>("navigationDrawerList");
            var cell = menu.TemplatedItems.First(c => ((MasterPageItem)c.BindingContext).Title == title);
            menu.NotifyRowTapped(menu.TemplatedItems.IndexOf(cell), cell);
        }

        /// <summary>
        /// The topmost popup, or null when none is open.
        /// </summary>
        static PopupPage Popup => Popups.LastOrDefault();

        [Fact]
        public void SideMenuItemsOpenTheirPages()
        {
            TestPhone.StartNew();
            var sideBar = (SideBar)TestPhone.TopPage;
            var home = TestPhone.DetailPage;
            // The drawer is opened first so the test can check that choosing an item closes it.
            sideBar.IsPresented = true;
            TapMenu("Home");
            Assert.IsType<Home>(TestPhone.DetailPage);
            // Choosing Home builds a new Home instance instead of keeping the old one.
            Assert.NotSame(home, TestPhone.DetailPage);
            Assert.False(sideBar.IsPresented);

            // Each link item should print only its outcome, so the trimmed output is compared
            // whole.
            foreach (var (item, opened) in new[] {
                ("Obralin Website", "Browser: https://fortune-site.example/"),
                ("YouTube Channel", "Browser: https://www.youtube.com/channel/example-channel"),
                ("Facebook Page", "Browser: https://www.facebook.com/example-page"),
                ("Other Apps", "Browser: https://play.google.com/store/apps/developer?id=Example+Developer"),
                ("Rate Us", "Launcher: " + StorePage) })
                Assert.Equal(opened, Printed(() => TapMenu(item)).Trim());
            var shared = Printed(() => TapMenu("Share Application"));
            Assert.StartsWith("Share: GarlaLix | I liked this app 'GarlaLix'", shared);
            Assert.EndsWith("| https://play.google.com/store/apps/details?id=com.garlalix.app", shared.Trim());
            TapMenu("Send Feedback");
            Assert.IsType<SendFeedbackPopUp>(Popup);
        }

        [Fact]
        public void FeedbackIsSentWithItsOutcomeInAnAlert()
        {
            TestPhone.StartNew();
            TapMenu("Send Feedback");
            var feedback = Popup;
            var sent = TestPhone.Service.Feedback.Count;
            // Whitespace-only feedback counts as empty: the message shows, the popup stays, and
            // nothing reaches the service.
            feedback.FindByName<Editor>("txtFeedback").Text = "  ";
            Click(feedback, "btnSubmit");
            Assert.True(feedback.FindByName<Label>("lblFeedbackValidate").IsVisible);
            Assert.Same(feedback, Popup);
            Assert.Equal(sent, TestPhone.Service.Feedback.Count);

            feedback.FindByName<Editor>("txtFeedback").Text = "More cities, please & thanks";
            Click(feedback, "btnSubmit");
            // Sending completes later, so the test waits for the alert before reading the screen.
            TestPhone.WaitFor(() => Popup is AlertPopUp);
            Assert.Contains("Thank you for your feedback.", TestPhone.ScreenText);
            Assert.Contains("More cities, please & thanks", TestPhone.Service.Feedback);
            Click(Popup, "Close");
            Assert.Empty(Popups);

            // Closing without sending also dismisses the popup.
            TapMenu("Send Feedback");
            Click(Popup, "btnClose");
            Assert.Empty(Popups);
        }

        [Fact]
        public void BackOnHomeAfterSixLaunchesAsksWhetherTheUserLikesTheApp()
        {
            TestPhone.StartNew();
            // Each answer leads to a popup type, or to none for can't decide. Every answer resets
            // the like count to zero, so each pass restarts again until the count is back at six.
            foreach (var (answer, next) in new[] { ("btnYes", typeof(RatingUsPop)), ("btnNo", typeof(SendFeedbackPopUp)), ("btnCantDecide", null) })
            {
                var activity = TestPhone.Restart();
                // Restarts until the stored count reaches six, which is what the prompt needs.
                while (ApplikeModel.Get().LikeCount < 6)
                    activity = TestPhone.Restart();
                activity.OnBackPressed();
                Click(Assert.IsType<LikeAppPopUp>(Assert.Single(Popups)), answer);
                Assert.Equal(next, Popup?.GetType());
                Assert.Equal(0, ApplikeModel.Get().LikeCount);
            }
        }

        [Fact]
        public void BackOnHomeShowsAToastAndASecondPressWithinTwoSecondsLeaves()
        {
            TestPhone.StartNew();
            // Leaving kills the process, so the launcher runs in a process of its own, on a phone of its own.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Launcher.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
            // The child gets a fresh temporary HOME, so it works apart from this process's data.
            start.Environment["HOME"] = Directory.CreateTempSubdirectory("garlalix-").FullName;
            using var launcher = Process.Start(start);
            var toasts = 0;
            // The child's output is read on another thread, hence the Interlocked counter.
            launcher.OutputDataReceived += (sender, e) => { if (e.Data == "Toast: Press back again to exit") Interlocked.Increment(ref toasts); };
            launcher.BeginOutputReadLine();

            launcher.StandardInput.WriteLine("back");
            // The child's first launch can be slow, so this wait allows 30 seconds.
            TestPhone.WaitFor(() => toasts == 1, 30000);
            // Waiting just over two seconds makes the next press count as a first press again, so
            // it shows a second toast instead of leaving.
            Thread.Sleep(2100);
            launcher.StandardInput.WriteLine("back");
            TestPhone.WaitFor(() => toasts == 2);
            Assert.False(launcher.HasExited);
            // A third press inside the two-second window exits the process without another toast.
            launcher.StandardInput.WriteLine("back");
            Assert.True(launcher.WaitForExit(10000));
            Assert.Equal(2, toasts);
        }

        [Fact]
        public void RatingUpdateAndAlertPopupsDoTheirButtons()
        {
            TestPhone.StartNew();
            PopupNavigation.Instance.PushAsync(new RatingUsPop());
            Assert.Equal("Launcher: " + StorePage, Printed(() => Click(Popup, "RateBtn")).Trim());
            // Rate later closes the popup, and after a restart the LATER property reads false.
            Click(Popup, "RateLaterBtn");
            Assert.Empty(Popups);
            TestPhone.Restart();
            Assert.Equal(false, Application.Current.Properties["LATER"]);

            PopupNavigation.Instance.PushAsync(new UpdateAppPopUp());
            Click(Popup, "btnLater");
            Assert.Empty(Popups);
            PopupNavigation.Instance.PushAsync(new UpdateAppPopUp());
            Assert.Equal("Launcher: " + StorePage, Printed(() => Click(Popup, "btnUpdate")).Trim());
            Assert.Empty(Popups);

            PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "Saved."));
            // The alert shows its title, its message and an Ok button on separate lines.
            Assert.Contains("Alert\nSaved.\n[Ok]", TestPhone.ScreenText);
            Click(Popup, "Close");
            Assert.Empty(Popups);
        }
    }
}
