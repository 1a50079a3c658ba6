/*
 * Declares the delegate UserDetailsView raises to hand over its UserData.
 */
using Xamarin.Forms;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.Views
{
    public partial class UserDetailsView : ContentView
    {
        public delegate void SelectCityHandler(UserData userData);
    }
}
