using GarlaLix.Classes;
using GarlaLix.Common;
using GarlaLix.Helpers;
using GarlaLix.ViewModels.Content;
using CalculatorLib;
using FFImageLoading.Forms;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
    public partial class Content : ContentPage
    {
        //paint new when timepicker changed;
        private async void TimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            //close TimePicker
            TimePicker.Unfocus();

            //show LoadScreen
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new LoadScreen());

            // Awaited so the load screen stays up until the current day's fortune is reloaded for
            // the chosen time; the popup closes only afterwards.
            await GetData(Models.Global.CurrentDailyFortuneModel);

            //close LoadScreen
            Globals.ClosePopup();
        }

    }
}
