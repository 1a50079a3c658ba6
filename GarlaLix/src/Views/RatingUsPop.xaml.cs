/*
 * Popup asking the user to rate the app, whose buttons open the app's store listing or save a flag
 * and close it, while the back button just closes the top popup.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingUsPop : PopupPage
    {
        public int CompleteBW { get; private set; }
        public RatingUsPop()
        {
            InitializeComponent();
            // Starts with the rating buttons, feedback and heading shown and the progress bar
            // hidden.
            RateButtons.IsVisible = true;
            ProgressBarView.IsVisible = false;
            FeedbackGrid.IsVisible = true;
            Heading.IsVisible = true;
        }
        public async void RateUs_Clicked(object sender, EventArgs e)
        {
            // The store page address is built from this app's package name.
            await Launcher.OpenAsync(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
        }

        private void RateLater_Clicked(object sender, EventArgs e)
        {
            // Saves false under this key before the popup closes.
            Application.Current.Properties["LATER"] = false;
            Application.Current.SavePropertiesAsync();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }


        protected override bool OnBackButtonPressed()
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
            }
            // Returning true consumes the back press, so the page beneath never handles it.
            return true;
        }
    }
}
