/*
 * A Xamarin.Forms content view whose compiled XAML binds to a SelectCityPageViewModel built from
 * the UserData passed to its constructor.
 */
using GarlaLix.Classes;
using static GarlaLix.Models.UserDataModel;
using GarlaLix.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCityPage : ContentView
    {

        public SelectCityPageViewModel ViewModel { get; set; }

        public SelectCityPage(UserData userData)
        {
            InitializeComponent();
            // One instance serves as both property and binding context, so code using ViewModel
            // reaches the object the bindings read.
            BindingContext = ViewModel = new SelectCityPageViewModel(userData);
        }

    }
}
