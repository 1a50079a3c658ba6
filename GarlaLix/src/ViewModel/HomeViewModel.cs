/*
 * Backs the Home page with headings, the shared list of saved persons, and commands to search,
 * add, edit, view, delete and sync persons. Search and sync reload the list through
 * App.UserDetails. Because UserDetails is that same collection, the page sees the changes without
 * rebinding. Add and edit push the person details page onto the navigation passed in. Viewing
 * first sets the global record that the Content page reads when it is constructed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarlaLix.API;
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Pages;
using GarlaLix.Views;
using GarlaLix.Views.Forms;
using GarlaLix.Views.PopUpPage;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.ViewModel
{
    public class HomeViewModel : BaseViewModel
    {
        readonly INavigation _navigation;

        public HomeViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // A user counts as signed in only when a login model exists and is active, so exactly
            // one of the login and sync grids is visible.
            bool signedIn = Globals.LoginModel != null && Globals.LoginModel.Active;
            LoginGridVisible = !signedIn;
            SyncGridVisible = signedIn;
            // Home has just loaded the list as it appeared.
            UserDetails = App.UserDetails.MyUserInformationList.UserInformationList;

            SearchCommand = new Command<string>(Search);
            AddUserCommand = new Command(async () => await _navigation.PushAsync(new UserDetailsPage()));
            // Login opens modally on the main page's navigation, not on the stack held in
            // _navigation.
            OpenLoginPageCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushModalAsync(new Login(), true));
            SyncUserCommand = new Command(SyncUser);
            ViewUserHoroscopeCommand = new Command<UserData>(ViewUserHoroscope);
            EditUserHoroscopeCommand = new Command<UserData>(async userData => await _navigation.PushAsync(new UserDetailsPage(userData)));
            DeleteUserHoroscopeCommand = new Command<UserData>(DeleteUserHoroscope);
        }

        public string NavHead => "GarlaLix";
        public string SubHead => "Home";
        public string TextSearchBox => "Search person";
        public string LoginHead => "Login";
        public string SyncHead => "Sync";
        public string LoginSubHead => "Choose Person";
        public string NameHeading => "Name";
        public string DateHeading => "Birth Details";
        public string ActionHeading => "Action";

        public bool LoginGridVisible { get; }
        public bool SyncGridVisible { get; }

        /// <summary>The saved persons: the same list App.UserDetails gives Home.</summary>
        public ObservableCollection<UserData> UserDetails { get; }

        public ICommand SearchCommand { get; }
        public ICommand AddUserCommand { get; }
        public ICommand OpenLoginPageCommand { get; }
        public ICommand SyncUserCommand { get; }
        public ICommand ViewUserHoroscopeCommand { get; }
        public ICommand EditUserHoroscopeCommand { get; }
        public ICommand DeleteUserHoroscopeCommand { get; }

        void Search(string text)
        {
            App.UserDetails.GetMyUserInformationList();
            if (string.IsNullOrWhiteSpace(text))
                return;
            // Reloading first restores rows removed by an earlier search, and blank text stops
            // there with the full list. Otherwise rows whose name lacks the trimmed text, ignoring
            // case, are removed: for " Ra ", Ravi stays and Sita goes. ToList copies the rows to
            // remove, so the collection is not changed while it is being enumerated.
            foreach (var userData in UserDetails.Where(u => !u.Name.ToLower().Contains(text.Trim().ToLower())).ToList())
                UserDetails.Remove(userData);
        }

        async void ViewUserHoroscope(UserData userData)
        {
            // Content reads this record in its constructor, so it must be set before the push;
            // First throws if no stored record has this Id.
            Global.CurrentDailyFortuneModel = DependencyService.Get<ISQLite>().GetUser().First(u => u.Id == userData.Id);
            await _navigation.PushAsync(new Content());
        }

        void DeleteUserHoroscope(UserData userData)
        {
            // The row leaves both the database and the shown list, so no reload is needed.
            DependencyService.Get<ISQLite>().DeleteUser(userData.Id);
            UserDetails.Remove(userData);
        }

        async void SyncUser()
        {
            await PopupNavigation.Instance.PushAsync(new LoadScreen());
            try
            {
                var saved = GetUserDataInfo();
                var account = await AstroAPI.SyncUsers(Globals.LoginModel.EmailId, saved);
                // Only account persons whose name matches no saved name, ignoring case, are
                // inserted: with Ravi saved and RAVI and Sita returned, only Sita is added.
                foreach (var userData in account.Where(a => !saved.Any(s => s.Name.ToLower() == a.Name.ToLower())))
                    InsertUserDataInfo(userData);
                // Reloads the shared list so the shown rows include the inserted persons.
                App.UserDetails.GetMyUserInformationList();
                Globals.ClosePopup();
            }
            catch (Exception ex)
            {
                // The load screen is closed on failure too, before the error popup is shown.
                Globals.ClosePopup();
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", ex.Message));
            }
        }
    }
}
