/*
 * Shows an update prompt as a popup. The constructor builds the XAML controls and then fills in
 * their text on the main thread. "Later" closes the popup. "Update Now" closes it and then opens
 * this app's store listing.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AsyncAwaitBestPractices;

namespace GarlaLix.Views.PopUpPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateAppPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public UpdateAppPopUp()
        {
            InitializeComponent();
            // A constructor cannot await, so the text-loading task is started and not awaited.
            LoadInterface().SafeFireAndForget();
        }

        public async Task LoadInterface()
        {
            // Control text is set on the main thread, which UI changes require.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lblHeading.Text = "Update Available";
                lblSubheading.Text = "There's a new version avaialble.";
                btnUpdate.Text = "Update Now";
                btnLater.Text = "Later";
            });
        }

        async void btnLater_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }

        async void btnUpdate_Clicked(object sender, EventArgs e)
        {
            //open market app
            await PopupNavigation.Instance.PopAsync();
            // The current package name is appended as the id query value, so a package "a.b" opens
            // "...details?id=a.b".
            await Launcher.OpenAsync(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
        }
    }
}
