/*
 * Popup page that takes an email address, checks it as the user types and again on submit, then
 * asks the API whether that account exists and requests a password reset email. On submit, with a
 * connection present, the handler removes this popup, shows a LoadScreen popup while the API calls
 * run, then calls Globals.ClosePopup and pushes an AlertPopUp with the outcome. The constructor
 * sets the label texts without waiting for that work to finish. Both validation paths write their
 * messages to the same lblEmail label.
 */
using GarlaLix.API;
using GarlaLix.Classes;
using GarlaLix.Views.PopUpPage;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using AsyncAwaitBestPractices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPassword : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ForgotPassword()
        {
            InitializeComponent();
            // Constructors cannot await, so the text setup is started and left to finish on its
            // own.
            LoadInterface().SafeFireAndForget();
        }

        public async Task LoadInterface()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                this.Heading.Text = "Forgot Password";
                this.SubHeading.Text = "Recover your password";
                this.Steps.Text = "Please enter your registered email id here. We will send you a password reset link to your email.";
                this.Email.Text = "Email";
                this.ButtonRecoverPassword.Text = "Recover Password";
                this.ButtonClose.Text = "Close";
                this.lblEmail.Text = "Please enter your email address"; 
            });
        }

        private async void ButtonClose_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }

        private async void ButtonRecoverPassword_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The request goes ahead when Essentials reports internet access, or when a WiFi
                // profile is listed even if internet access is not reported.
                if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi))
                {

                    var emailId = this.txtEmail.Text;
                    // An invalid address only shows the label message and keeps this popup open so
                    // the user can fix it.
                    if (!IsValidEmail(emailId))
                        return;

                    // This popup is removed before the loader is pushed, so the result alert shows
                    // without the form behind it.
                    await PopupNavigation.Instance.PopAsync();
                    await PopupNavigation.Instance.PushAsync(new LoadScreen());
                    // The trimmed address is sent, while validation ran on the untrimmed text.
                    var isUserExist = await AstroAPI.IsUserExist(emailId.Trim());
                    if (isUserExist)
                    {
                        var isMailSent = await AstroAPI.ForgotPassword(emailId.Trim());
                        if (isMailSent)
                        {
                            Globals.ClosePopup();
                            await PopupNavigation.Instance.PushAsync(new AlertPopUp("Success", "We processed your password recovery request!" + Environment.NewLine + Environment.NewLine + "A password recovery link has been sent to your email id. Please check your email in a few minutes" + Environment.NewLine + Environment.NewLine + "If you don't find the email in your inbox, please look in the Updates, Promotions & the Spam folders too."));
                        }
                        else
                        {
                            Globals.ClosePopup();
                            await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", "Sorry! We couldn't send you a password retrieval link" + Environment.NewLine + "Please try again later."));
                        }
                    }
                    else
                    {
                        Globals.ClosePopup();
                        await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", "Sorry! We couldn't send you a password retrieval link" + Environment.NewLine + "We ran into an error trying to send you the link. The error we encountered is below" + Environment.NewLine + Environment.NewLine + "* This email id does not exist. Please sign up."));
                    }


                }
                else
                {
                    // In this branch the form stays open and the alert is pushed on top of it.
                    await PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "There is no network connection."));
                }
            }
            catch (Exception ex)
            {
                // Errors from the API calls or from navigation land here; Globals.ClosePopup is
                // called even when the error came before the loader was pushed.
                Globals.ClosePopup();
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", ex.Message));
            }
        }

        /// <summary>
        /// Returns true only when the text is non-empty and passes Globals.IsValidEmail; on failure
        /// it sets and shows lblEmail with a message for the empty or the badly formatted case.
        /// </summary>
        private bool IsValidEmail(string emailId)
        {
            if (string.IsNullOrEmpty(emailId))
            {
                this.lblEmail.IsVisible = true;
                this.lblEmail.Text = "Please enter your email address";
                return false;
            }
            else
            {
                if (!Globals.IsValidEmail(emailId))
                {
                    lblEmail.Text = "Email address is not valid";
                    this.lblEmail.IsVisible = true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// TextChanged handler that casts the sender to Entry and acts only on the entry whose
        /// ClassId is "Email". Non-empty valid text hides the label, invalid text shows the format
        /// message, and cleared text shows the required message.
        /// </summary>
        void Validate(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry.ClassId == "Email")
            {
                if (!string.IsNullOrEmpty(e.NewTextValue))
                {
                    this.lblEmail.IsVisible = false;

                    if (!Globals.IsValidEmail(e.NewTextValue))
                    {
                        lblEmail.Text = "Email address is not valid";
                        this.lblEmail.IsVisible = true;
                        return;
                    }
                    else
                    {
                        this.lblEmail.IsVisible = false;
                    }
                }
                else
                {
                    this.lblEmail.IsVisible = true;
                    this.lblEmail.Text = "Please enter your email address";
                }
            }
        }
    }
}
