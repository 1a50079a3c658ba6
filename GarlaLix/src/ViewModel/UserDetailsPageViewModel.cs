/*
 * Swaps the page's single View between the person form and the city search. The form's OnFocus
 * event hands over the person, and choosing a city returns a new form built for that same person.
 */
using GarlaLix.Views;
using Xamarin.Forms;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.ViewModel
{
    /// <summary>Shows the person's form, and the city search in its place while the birth place is chosen.</summary>
    public class UserDetailsPageViewModel : BaseViewModel
    {
        View _view;

        public UserDetailsPageViewModel()
        {
            ShowForm(new UserDetailsView());
        }

        public UserDetailsPageViewModel(UserData userData)
        {
            ShowForm(new UserDetailsView(userData));
        }

        public string NavHead => "GarlaLix";
        public string SubHead => "Person Details";

        public View View
        {
            get { return _view; }
            set { SetProperty(ref _view, value); }
        }

        void ShowForm(UserDetailsView userDetailsView)
        {
            // Every new form gets its own subscription, so the city search can be opened again
            // after returning to the form.
            userDetailsView.OnFocus += ShowSelectCity;
            View = userDetailsView;
        }

        void ShowSelectCity(UserData userData)
        {
            var selectCityPage = new SelectCityPage(userData);
            // The form is rebuilt from the person the city search has just filled, so it shows the
            // chosen place.
            selectCityPage.ViewModel.CitySelected += () => ShowForm(new UserDetailsView(userData));
            View = selectCityPage;
        }
    }
}
