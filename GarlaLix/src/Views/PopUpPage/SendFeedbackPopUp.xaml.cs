/*
 * Collects feedback text in a popup and rejects blank input inline. Otherwise it swaps the popup
 * for a LoadScreen while the text is posted, then reports the outcome in a new AlertPopUp.
 */
using System;
using System.Threading.Tasks;
using GarlaLix.API;
using GarlaLix.Classes;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views.PopUpPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendFeedbackPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public SendFeedbackPopUp()
        {
            InitializeComponent();
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }

        private async void btnSubmit_Clicked(object sender, EventArgs e)
        {
            var feedback = txtFeedback.Text;
            // Whitespace-only text also counts as blank. The validation label is shown and the
            // popup stays open for another try.
            if (string.IsNullOrWhiteSpace(feedback))
            {
                lblFeedbackValidate.IsVisible = true;
                return;
            }

            await PopupNavigation.Instance.PopAsync();
            await PopupNavigation.Instance.PushAsync(new LoadScreen());
            // The text is trimmed and URL-escaped into the query string, so "a b" becomes
            // "feedback?text=a%20b". Task.Run keeps the post off the UI thread while the
            // LoadScreen shows.
            bool isSent = await Task.Run(() => Postdata.GetPostData("feedback?text=" + Uri.EscapeDataString(feedback.Trim())));
            Globals.ClosePopup();
            if (isSent)
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Success", "Thank you for your feedback."));
            else
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", "Your feedback could not be sent. Please try again later."));
        }
    }
}
