using System.Timers;
using Xamarin.Forms;
using static GarlaLix.Models.UserDataModel;
using GarlaLix.Interfaces;
using GarlaLix.Models;

namespace GarlaLix.Views
{
    public partial class UserDetailsView : ContentView
    {
        public delegate void SelectCityHandler(UserData _userData);
    }
}
