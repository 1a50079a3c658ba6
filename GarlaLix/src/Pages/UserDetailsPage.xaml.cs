/*
 * Hosts the person form page: the parameterless constructor opens an empty form, and the other
 * opens the form for an existing person.
 */
using GarlaLix.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailsPage : ContentPage
    {
        public UserDetailsPage()
        {
            InitializeComponent();
            BindingContext = new UserDetailsPageViewModel();
        }
        /// <summary>
        /// Chains to this() so the XAML loads first, then replaces the blank form's view model with
        /// one for this person.
        /// </summary>
        public UserDetailsPage(UserData userData) : this()
        {
            BindingContext = new UserDetailsPageViewModel(userData);
        }
    }
}
