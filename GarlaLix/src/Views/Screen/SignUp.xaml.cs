/*
 * A sign-up view that sets its labels on the main thread, checks the name, email and password
 * fields while the user types and again on submit, and then runs the sign-up with popups for
 * loading and alerts. On submit it first checks for a network. It then asks AstroAPI whether the
 * email already exists, creates the user, and reads the account back. The user is logged in only
 * if that account has an email and is verified. In that case the code fills Globals.LoginModel,
 * saves it through the ISQLite service and pushes SideBar as a modal page.
 */
using GarlaLix.API;
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Views.PopUpPage;
using AsyncAwaitBestPractices;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views.Screen
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUp : ContentView
    {
        /// <summary>
        /// All fixed text is set in one batch on the main thread. Because the constructor does not
        /// wait for this, the labels may be filled after the constructor returns.
        /// </summary>
        public async Task LoadInterface()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                //SubHeading
                signUpHeadingLbl.Text = "SignUp & Become a Member";
                Name.Text = "Name";
                EmailId.Text = "Email";
                Pass.Text = "Password";

                //Placeholder Entry
                txtName.Placeholder = "Name";
                txtEmail.Placeholder = "Email";
                txtPassword.Placeholder = "Password";

                //Button
                ButtonContinue.Text = "SIGN UP";

                //Label
                lblName.Text = "Please enter your name";
                lblEmail.Text = "Please enter your email address";
                lblPassword.Text = "Please enter a password";
            });
        }
        public SignUp()
        {
            InitializeComponent();
            // SafeFireAndForget lets the constructor start the async load without awaiting it, so
            // no exception from it is thrown here.
            LoadInterface().SafeFireAndForget();
        }

        private async void ButtonContinue_Clicked(object sender, EventArgs e)
        {
            // The check passes if the platform reports internet access, or if a WiFi profile is
            // present even when NetworkAccess is not Internet.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi))
            {
                UserLoginInfo userLoginInfo = new UserLoginInfo();
                var name = txtName.Text;
                var email = txtEmail.Text;
                var password = txtPassword.Text;

                // Fields are checked in the order name, email, password. Only the first field that
                // fails shows its label, and the fields after it are not checked on that click.
                if (string.IsNullOrEmpty(name))
                {
                    lblName.IsVisible = true;
                    return;
                }
                else if (!IsValidEmail(email))
                {
                    // IsValidEmail has already shown the email error label before it returned
                    // false.
                    return;
                }
                else if (string.IsNullOrEmpty(password))
                {
                    lblPassword.IsVisible = true;
                    return;
                }

                userLoginInfo.Name = name.Trim();
                userLoginInfo.EmailId = email.Trim();
                // The password is trimmed before it is encrypted, so leading or trailing spaces
                // are not part of the stored value.
                userLoginInfo.Password = Encryption.Encrypt(password.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
                userLoginInfo.Platform = AuthPlatform.Email;

                // This is true only when the account was created and is already verified. On every
                // false path the loading popup has been closed and an alert shown.
                if (await SignUpStep1(userLoginInfo))
                {
                    // On success the loading popup pushed in SignUpStep1 is still open, so it is
                    // closed here before SideBar is shown.
                    Globals.ClosePopup();
                    await Application.Current.MainPage.Navigation.PushModalAsync(new SideBar());
                }
            }
            else
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "There is no network connection."));
            }
        }

        private async Task<bool> SignUpStep1(UserLoginInfo userLoginInfo)
        {
            try
            {
                // Every failing exit below closes this loading popup. The success path leaves it
                // for the caller to close.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new LoadScreen());
                // If the email is already registered, the flow stops before CreateUser is called.
                if (await AstroAPI.IsUserExist(userLoginInfo.EmailId.Trim()))
                {
                    Globals.ClosePopup();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "Someone's already using that email."));
                    return false;
                }
                else if (await AstroAPI.CreateUser(userLoginInfo))
                {
                    // If SignUpStep2 returns false, control falls through to the final return
                    // false, and SignUpStep2 has already shown its own alert.
                    if (await SignUpStep2(userLoginInfo))
                    {
                        return true;
                    }
                }
                else
                {
                    Globals.ClosePopup();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", "Sorry! We couldn't create your account." + Environment.NewLine + "Please try again later."));
                }
            }
            catch (Exception ex)
            {
                // Any exception from the API calls or from SignUpStep2 lands here, for example a
                // result with no Data, and its message is shown to the user.
                Globals.ClosePopup();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", ex.Message));
            }
            return false;
        }

        private async Task<bool> SignUpStep2(UserLoginInfo userLoginInfo)
        {
            // The account is read back to learn whether its email is verified. A new account that
            // is not yet verified takes the else branch.
            var resultModel = await AstroAPI.GetUser(userLoginInfo.EmailId.Trim());

            var email = resultModel.Data.Email;
            var verified = resultModel.Data.Verified;
            // Both conditions are needed to log in. Otherwise the user sees the verification-email
            // message and stays on this screen.
            if (email != null && verified)
            {
                // A new LoginModel is set on Globals before the SQLite calls below, which take no
                // arguments.
                Globals.LoginModel = new LoginModel();
                Globals.LoginModel.Name = resultModel.Data.Name;
                Globals.LoginModel.EmailId = resultModel.Data.Email;
                Globals.LoginModel.Active = true;

                // If GetUserLoginInfo finds a stored login it is updated, otherwise a new one is
                // inserted.
                if (DependencyService.Get<ISQLite>().GetUserLoginInfo() != null)
                {
                    DependencyService.Get<ISQLite>().UpdateUserLoginInfo();
                }
                else
                {
                    DependencyService.Get<ISQLite>().InsertUserLoginInfo();
                }

                return true;
            }
            else
            {
                Globals.ClosePopup();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "Thank you for signing up with Obralin.com. We have sent you an email to validate your Email ID. The Email has the verification link which will activate your memberships." + Environment.NewLine + Environment.NewLine + "The email should reach you within 5 minutes. Just check your inbox and if it is not there also check your SPAM/JUNK mail folder as sometimes the mail gets deposited there instead of the inbox." + Environment.NewLine + Environment.NewLine + "Once you activate your account you can enjoy the benefits of membership."));
            }
            return false;
        }

        /// <summary>
        /// Whenever this returns false it also shows the email label. Empty input and malformed
        /// input get the same text.
        /// </summary>
        private bool IsValidEmail(string emailId)
        {
            if (string.IsNullOrEmpty(emailId))
            {
                lblEmail.IsVisible = true;
                lblEmail.Text = "Email address is not valid";
                return false;
            }
            else
            {
                if (!Globals.IsValidEmail(emailId))
                {
                    lblEmail.Text = "Email address is not valid";
                    lblEmail.IsVisible = true;
                    return false;
                }
            }
            return true;
        }

        private void Validate(object sender, TextChangedEventArgs e)
        {
            var entry = sender as Entry;
            // Validate handles TextChanged for all three entries and picks the field by the
            // entry's ClassId. That ClassId must be exactly "Name", "Email" or "Password", and any
            // other value changes nothing.
            switch (entry.ClassId)
            {
                case "Name":
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                        lblName.IsVisible = false;
                    else
                        lblName.IsVisible = true;
                    break;
                case "Email":
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        // The label is hidden first and shown again only if the new text fails
                        // Globals.IsValidEmail.
                        lblEmail.IsVisible = false;
                        if (!Globals.IsValidEmail(e.NewTextValue))
                        {
                            lblEmail.Text = "Email address is not valid";
                            lblEmail.IsVisible = true;
                            break;
                        }
                        else
                        {
                            lblEmail.IsVisible = false;
                        }
                    }
                    else
                    {
                        // Clearing the field puts back the prompt text in place of the "not valid"
                        // message.
                        lblEmail.IsVisible = true;
                        lblEmail.Text = "Please enter your email address";
                    }
                    break;
                case "Password":
                    // The password only has to be non-empty, and no other rule is checked while
                    // typing.
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                        lblPassword.IsVisible = false;
                    else
                        lblPassword.IsVisible = true;
                    break;
            }
        }
    }
}
