/*
 * Shows a popup asking whether the user likes GarlaLix and routes the answer. The constructor
 * builds the XAML and then fills the label and button texts on the main thread without waiting.
 * Each button first resets the stored like count, then closes this popup. "No" then opens a
 * feedback popup, "Yes" opens a rating popup, and "Can't Decide" opens nothing.
 */
using GarlaLix.Models;
using Rg.Plugins.Popup.Services;
using System;
using AsyncAwaitBestPractices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace GarlaLix.Views.PopUpPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LikeAppPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public LikeAppPopUp()
        {
            InitializeComponent();
            // The task is not awaited, so the constructor returns before the texts are set, and
            // any exception is never seen by the caller.
            LoadInterface().SafeFireAndForget();
        }

        public async Task LoadInterface()
        {
            // The labels and buttons are UI elements, so their texts must be set on the main
            // thread.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lblHeading.Text = "GarlaLix";
                lblSubheading.Text = "Do you like GarlaLix?";
                btnYes.Text = "Yes";
                btnNo.Text = "No";
                btnCantDecide.Text = "Can't Decide";
            });
        }

        //When User Click No
        private async void btnNo_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            // This popup is popped before the feedback popup is pushed, so only the follow-up
            // popup stays on the popup stack.
            await PopupNavigation.Instance.PopAsync();
            await PopupNavigation.Instance.PushAsync(new SendFeedbackPopUp(), true);
        }

        //When User Click Yes
        private async void btnYes_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            await PopupNavigation.Instance.PopAsync();
            await PopupNavigation.Instance.PushAsync(new RatingUsPop(), true);
        }

        //When User Click Can't Decide
        private async void btnCantDecide_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            await PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Saves a LikeCount of 0 only while IsNeverShow is false. Once IsNeverShow is true, the
        /// stored record is read but never written.
        /// </summary>
        private void UpdateLikeCount()
        {
            ApplikeModel.Applike applike = ApplikeModel.Get();
            if (!applike.IsNeverShow)
            {
                applike.LikeCount = 0;
                ApplikeModel.Update(applike);
            }
        }
    }
}
