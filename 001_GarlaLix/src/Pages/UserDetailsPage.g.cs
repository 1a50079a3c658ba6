namespace GarlaLix.Pages
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class UserDetailsPage : global::Xamarin.Forms.ContentPage
    {
        public UserDetailsPage()
        {
            InitializeComponent();
            this.BindingContext = new GarlaLix.ViewModel.UserDetailsPageViewModel();
        }
        public UserDetailsPage(Models.UserDataModel.UserData userData) : this()
        {
            this.BindingContext = new GarlaLix.ViewModel.UserDetailsPageViewModel(userData);
        }
    }
}
