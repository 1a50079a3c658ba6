/*
 * Runs the email sign-in screen: the button handler checks connectivity, validates the form, trims
 * the email and encrypts the trimmed password, then passes a UserLoginInfo to SignInStep1.
 * SignInStep1 shows a loading popup, asks AstroAPI whether the password is valid and, on success,
 * hands off to SignInStep2. SignInStep2 fetches the user, accepts only verified accounts, stores
 * the session in Globals.LoginModel and saves it through ISQLite. The handler then closes the
 * loading popup and opens SideBar as a modal page. Validate reports field errors as the user
 * types, while IsValidEmail reports them on submit.
 */
using GarlaLix.API;
using GarlaLix.Classes;
using GarlaLix.Models;
using GarlaLix.Models.AstroAPIModel;
using GarlaLix.Views.PopUpPage;
using AsyncAwaitBestPractices;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarlaLix.Views.Screen
{
    public partial class SignIn : ContentView
    {
        public SignIn()
        {
            InitializeComponent();
            // A constructor cannot await, so the label setup runs without being awaited and may
            // finish after the constructor returns.
            LoadInterface().SafeFireAndForget();
        }

        public async Task LoadInterface()
        {
            // Controls must be changed on the UI thread, so the work is sent there whichever
            // thread calls this.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                signInHeadingLbl.Text = "Please Sign In";
                EmailId.Text = "Email ID";
                txtEmail.Placeholder = "Email ID";
                Pass.Text = "Password";
                txtPassword.Placeholder = "Password";
                Forget.Text = "FORGOT PASSWORD";
                EmailLogIn.Text = "SIGN IN";
                lblEmail.Text = "Please enter your email address";
                lblPassword.Text = "Please enter a password";
            });
        }

        /// <summary>
        /// Sign-in runs only when this handler passes every check; each failed check returns early
        /// after showing a label or popup.
        /// </summary>
        private async void ButtonEmail_Clicked(object sender, EventArgs e)
        {
            var current = Connectivity.NetworkAccess;
            var profiles = Connectivity.ConnectionProfiles;
            // The check passes with full internet access or with any WiFi profile, even one that
            // has no internet.
            if (current == NetworkAccess.Internet || profiles.Contains(ConnectionProfile.WiFi))
            {
                // Connection to internet is available
                UserLoginInfo userLoginInfo = new UserLoginInfo();
                string emailId = txtEmail.Text;
                string password = txtPassword.Text;

                // IsValidEmail shows the email error label itself, so returning here is enough.
                if (!IsValidEmail(emailId))
                    return;

                // A password of only spaces, such as "   ", passes this check and is sent as an
                // empty string after Trim.
                if (string.IsNullOrEmpty(password))
                {
                    lblPassword.Text = "The password is not valid";
                    lblPassword.IsVisible = true;
                    return;
                }

                userLoginInfo.EmailId = emailId.Trim();
                // The server receives only this encrypted form of the trimmed password, made with
                // a fixed key.
                userLoginInfo.Password = Encryption.Encrypt(password.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
                userLoginInfo.Platform = AuthPlatform.Email;

                // SignInStep1 leaves its loading popup open on success, so it is closed here
                // before navigating.
                if (await SignInStep1(userLoginInfo))
                {
                    Globals.ClosePopup();
                    await Application.Current.MainPage.Navigation.PushModalAsync(new SideBar(), true);
                }
            }
            else
            {
                // There is no network connection
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "There is no network connection."), true);
            }
        }

        private async void ForgotPassword(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PushAsync(new PopUps.ForgotPassword(), true);
        }

        /// <summary>
        /// Returns true only when SignInStep2 succeeds; every failure path closes the loading
        /// popup, shows a message and falls through to return false.
        /// </summary>
        private async Task<bool> SignInStep1(UserLoginInfo userLoginInfo)
        {
            try
            {
                bool isEmailIdExist = false;
                bool isPasswordValid = false;

                // This loading popup stays up until a failure path or the caller closes it.
                await PopupNavigation.Instance.PushAsync(new LoadScreen(), true);

                if (userLoginInfo.Platform == AuthPlatform.Email)
                {
                    var passwordCheck = await AstroAPI.IsPasswordValid(userLoginInfo.EmailId, userLoginInfo.Password);
                    // An API error is treated as an unknown email; otherwise the email exists and
                    // data holds whether the password matched.
                    if (passwordCheck.error)
                    {
                        isEmailIdExist = false;
                        isPasswordValid = false;
                    }
                    else
                    {
                        isEmailIdExist = true;
                        isPasswordValid = passwordCheck.data;
                    }
                }
                else
                    isEmailIdExist = await AstroAPI.IsUserExist(userLoginInfo.EmailId.Trim());

                // For email sign-in, both flags must be true to reach SignInStep2; Gmail and
                // Facebook need only an existing account.
                if (isEmailIdExist)
                {
                    //Email Id Exist

                    if (isPasswordValid && userLoginInfo.Platform == AuthPlatform.Email)
                    {
                        // An exception thrown inside SignInStep2 is awaited within this try, so
                        // the catch below handles it.
                        if (await SignInStep2(userLoginInfo))
                            return true; // Login success
                    }
                    else if (userLoginInfo.Platform == AuthPlatform.Gmail || userLoginInfo.Platform == AuthPlatform.Facebook)
                    {
                        if (await SignInStep2(userLoginInfo))
                            return true; // Login success
                    }
                    else
                    {
                        // An existing email with a wrong password reuses the password label
                        // instead of a popup.
                        Globals.ClosePopup();

                        lblPassword.Text = "Please enter a password";
                        lblPassword.IsVisible = true;
                    }
                }
                else
                {
                    Globals.ClosePopup();

                    // Picks the word for the message, e.g. an email login reads "This Email id is
                    // not associated…".
                    string emailIdOrId = null;

                    if (userLoginInfo.Platform == AuthPlatform.Gmail || userLoginInfo.Platform == AuthPlatform.Facebook)
                        emailIdOrId = "account";
                    else
                        emailIdOrId = "id";

                    //Email Id and Platform does not exist.
                    await PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert",
                        $"This {userLoginInfo.Platform} {emailIdOrId} is not associated with a Obralin account. " +
                        $"Please try using a different {userLoginInfo.Platform} {emailIdOrId}."), true);
                }
            }
            catch (Exception ex)
            {
                // Network or parsing failures close the loading popup and show the exception
                // message.
                Globals.ClosePopup();
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Error", ex.Message), true);
            }

            // Reached from every path that did not return true above, including a failed
            // SignInStep2.
            return false;
        }

        ///
        /// User is authenticated, check user is verified.
        /// If verified then establish local user session.
        /// Else request to check the mail.
        ///
        private async Task<bool> SignInStep2(UserLoginInfo userLoginInfo)
        {
            // A response with null Data throws here, and SignInStep1's catch reports it.
            UserLoginModel userLoginModel = await AstroAPI.GetUser(userLoginInfo.EmailId.Trim());
            var emailId = userLoginModel.Data.Email;
            var userVerified = userLoginModel.Data.Verified;

            // An account must have an email and be verified; otherwise no session is set up.
            if (emailId != null && userVerified)
            {
                //Email verified and hence user is authenticated to allow access.
                //This user is saved in configuration / settings.

                Globals.LoginModel = new LoginModel();
                // Globals.LoginModel holds the signed-in user for the rest of the app.
                Globals.LoginModel.Name = userLoginModel.Data.Name;
                Globals.LoginModel.EmailId = userLoginModel.Data.Email;
                // The ISQLite calls below take no arguments; a stored login row is updated if one
                // exists, otherwise a new one is inserted.
                Globals.LoginModel.Active = true;

                //Save user info to db.
                if (DependencyService.Get<ISQLite>().GetUserLoginInfo() != null)
                    DependencyService.Get<ISQLite>().UpdateUserLoginInfo();
                else
                    DependencyService.Get<ISQLite>().InsertUserLoginInfo();

                return true;
            }
            else
            {
                //Email not verified hence user can't be authenticated.
                Globals.ClosePopup();
                // The loading popup is closed before this alert so the two do not stack.
                await PopupNavigation.Instance.PushAsync(new AlertPopUp("Alert", "Your account is not verified, please check the verification mail."), true);
                return false;
            }
        }

        /// <summary>
        /// Runs on each text change; it tells the fields apart by ClassId, so "Email" and
        /// "Password" must match the ClassId values of the entries.
        /// </summary>
        private void Validate(object sender, TextChangedEventArgs e)
        {
            switch ((sender as Entry).ClassId)
            {
                case "Email":
                    {
                        if (!string.IsNullOrEmpty(e.NewTextValue))
                        {
                            lblEmail.IsVisible = false;
                            // The label is hidden first and then shown again only if the new text
                            // fails Globals.IsValidEmail.
                            if (!Globals.IsValidEmail(e.NewTextValue))
                            {
                                lblEmail.Text = "Email address is not valid";
                                lblEmail.IsVisible = true;
                            }
                            else
                            {
                                lblEmail.IsVisible = false;
                            }
                        }
                        else
                        {
                            lblEmail.IsVisible = true;
                            lblEmail.Text = "Email address is not valid";
                        }

                        break;
                    }
                case "Password":
                    {
                        if (!string.IsNullOrEmpty(e.NewTextValue))
                        {
                            lblPassword.IsVisible = false;
                        }
                        else
                        {
                            lblPassword.IsVisible = true;
                            lblPassword.Text = "The password is not valid";
                        }

                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Used on submit: it shows the same error text as Validate and returns false for empty or
        /// malformed input.
        /// </summary>
        private bool IsValidEmail(string emailId)
        {
            if (string.IsNullOrEmpty(emailId))
            {
                lblEmail.IsVisible = true;
                lblEmail.Text = "Email address is not valid";
                return false;
            }
            else if (!Globals.IsValidEmail(emailId))
            {
                lblEmail.Text = "Email address is not valid";
                lblEmail.IsVisible = true;
                return false;
            }

            return true;
        }
    }
}
