/*
 * Builds and runs a flyout navigation drawer. Load fills a menu of items keyed by numeric ids,
 * switches the header between signed-in and signed-out layouts using the shared login model, binds
 * the list and shows Home in the detail pane. Tapping an item switches on its id to do one of
 * several things: replace the detail page, open a web page, launch the app's store listing, show a
 * feedback popup, share the app, or log out. Logout clears the active flag, saves it through a
 * platform SQLite service and pushes a new drawer modally.
 */
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Pages;
using GarlaLix.Views.Forms;
using GarlaLix.Views.PopUpPage;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace GarlaLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SideBar : FlyoutPage
    {
        /// <summary>
        /// Replaced with a new list on every Load call, so repeated appearances never pile up
        /// duplicate entries.
        /// </summary>
        public List<MasterPageItem> MenuList { get; set; }
        public SideBar()
        {
            InitializeComponent();
        }
        public void Load()
        {
            MenuList = new List<MasterPageItem>();
            // These ids are the keys Handle_ItemTapped switches on, so changing an id here without
            // changing its case there breaks that item's action.
            MasterPageItem home = new MasterPageItem
            {
                id = 1,
                Title = "Home",
                Icon = "HomeIcon"
            };
            MasterPageItem website = new MasterPageItem
            {
                id = 2,
                Title = "Obralin Website",
                Icon = "Website"
            };
            MasterPageItem youtube = new MasterPageItem
            {
                id = 3,
                Title = "YouTube Channel",
                Icon = "Youtube"
            };
            MasterPageItem facebook = new MasterPageItem
            {
                id = 4,
                Title = "Facebook Page",
                Icon = "Facebook"
            };
            MasterPageItem otherApps = new MasterPageItem
            {
                id = 5,
                Title = "Other Apps",
                Icon = "OtherApps"
            };
            MasterPageItem rateUs = new MasterPageItem
            {
                id = 6,
                Title = "Rate Us",
                Icon = "RateUs"
            };
            MasterPageItem feedback = new MasterPageItem
            {
                id = 7,
                Title = "Send Feedback",
                Icon = "SendFeedback"
            };
            MasterPageItem invite = new MasterPageItem
            {
                id = 8,
                Title = "Share Application",
                Icon = "InviteIcon"
            };

            MenuList.Add(home);
            MenuList.Add(website);
            MenuList.Add(youtube);
            MenuList.Add(facebook);
            MenuList.Add(otherApps);
            MenuList.Add(rateUs);
            MenuList.Add(feedback);
            MenuList.Add(invite);
            // The null check runs first because there may be no login model before any sign-in.
            // Only an active session shows the account header and adds Logout as id 9, so
            // signed-out users get eight items.
            if (Globals.LoginModel != null && Globals.LoginModel.Active)
            {
                BeforeLogin.IsVisible = false;
                AfterLogin.IsVisible = true;
                lblName.Text = Globals.LoginModel.Name;
                lblEmail.Text = Globals.LoginModel.EmailId;
                MasterPageItem logout = new MasterPageItem
                {
                    id = 9,
                    Title = "Logout",
                    Icon = "Log.png"
                };
                MenuList.Add(logout);
            }
            // Bound only after the list is complete, so the conditional Logout item is included.
            navigationDrawerList.ItemsSource = MenuList;

            // Every Load resets the detail pane to a new Home page, dropping any pages pushed on
            // the previous detail stack.
            Detail = new NavigationPage(new Home());
        }

        async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Ids with no matching case do nothing here, but the selection is still cleared and
            // the drawer closed.
            switch ((e.Item as MasterPageItem).id)
            {
                case 1:
                    Detail = new NavigationPage(new Home());
                    break;
                case 2:
                    await Browser.OpenAsync("https://fortune-site.example/", BrowserLaunchMode.SystemPreferred);
                    break;
                case 3:
                    await Browser.OpenAsync("https://www.youtube.com/channel/example-channel", BrowserLaunchMode.SystemPreferred);
                    break;
                case 4:
                    await Browser.OpenAsync("https://www.facebook.com/example-page", BrowserLaunchMode.SystemPreferred);
                    break;
                case 5:
                    await Browser.OpenAsync("https://play.google.com/store/apps/developer?id=Example+Developer", BrowserLaunchMode.SystemPreferred);
                    break;
                case 6:
                    // The store address is built from the running app's package name, so it
                    // follows whatever id the app is installed under.
                    await Launcher.OpenAsync(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
                    break;
                case 7:
                    await PopupNavigation.Instance.PushAsync(new SendFeedbackPopUp(), true);
                    break;
                case 8:
                    await CrossShare.Current.Share(new ShareMessage
                    {
                        Text = "I liked this app 'GarlaLix' for Android phones! Click on the link below to try it out" + Environment.NewLine + "URL:",
                        Title = "GarlaLix",
                        Url = "https://play.google.com/store/apps/details?id=" + AppInfo.PackageName
                    }, null);
                    break;
                // Logout returns at its first await, so control falls through. The IsPresented =
                // false after the switch then overrides the true set here, and the drawer ends
                // closed.
                case 9:
                    Logout();
                    IsPresented = true;
                    break;
            }
            ((ListView)sender).SelectedItem = null;
            IsPresented = false;
        }
        private void DailyClick(object sender, EventArgs e)
        {
            Global.ObralinLink();
        }

        private async void Login_Clicked(object sender, EventArgs e)
        {
            // Shown modally over the app's main page, not pushed on this drawer's detail stack.
            await Application.Current.MainPage.Navigation.PushModalAsync(new Login(), true);
        }
        private async void Logout()
        {
            // The flag is changed on the shared Globals model, so every later Active check,
            // including the next Load, treats the user as signed out.
            Globals.LoginModel.Active = false;
            DependencyService.Get<ISQLite>().UpdateUserLoginInfo();
            // Pushes a new drawer modally over the current main page instead of replacing it.
            await Application.Current.MainPage.Navigation.PushModalAsync(new SideBar(), true);

        }

        private void SideBar_Appearing(object sender, EventArgs e)
        {
            // Rebuilds the menu and header on each appearance, so login changes made elsewhere
            // show when the user returns.
            Load();
        }
    }
}
