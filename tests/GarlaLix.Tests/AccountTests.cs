/*
 * Drives the app's account flows end to end on the simulated phone: sign-up, verification through
 * the mailed link, sign-in that lasts across restarts until logout, the forms' refusals, password
 * recovery, and syncing saved persons with the account. Each test starts a fresh phone with
 * TestPhone.StartNew and then acts only through the screen, pressing buttons by name and tapping
 * labels. It reads outcomes from visible labels, the popup stack and TestPhone.ScreenText. The
 * luck service runs in the same process as TestPhone.Service, so tests can read and change its
 * accounts directly and capture the mails it prints. Meanwhile hooks the app's RestSharp client to
 * change the service just as a request leaves, and GARLALIX_AIRPLANE_MODE turns the network off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GarlaLix.API;
using GarlaLix.Models;
using GarlaLix.ViewModel;
using GarlaLix.Views;
using GarlaLix.Views.Forms;
using GarlaLix.Views.PopUpPage;
using GarlaLix.Views.PopUps;
using GarlaLix.Views.Screen;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using RestSharp;
using RestSharp.Authenticators;
using Xamarin.Forms;
using Xunit;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Raises the button's Clicked event as a press would. The button is looked up by its name,
        /// and a name that is not found gives null, so the call throws.
        /// </summary>
        internal static void Click(Element view, string name) => ((IButtonController)view.FindByName<Button>(name)).SendClicked();

        // Taps the view that takes the taps around the label showing text, as Home's Login and Sync buttons.
        static void TapText(Element root, string text)
        {
            // Only the first label whose text matches exactly is used. The walk then climbs
            // parents until one has a gesture recognizer; if a non-View parent is reached first,
            // the cast throws.
            Element element = root.Descendants().OfType<Label>().First(l => l.Text == text);
            while (!((View)element).GestureRecognizers.Any())
                element = element.Parent;
            TestPhone.Tap((View)element);
        }

        internal static string Printed(Action act)
        {
            // Console.Out is process-wide, so anything the in-process service writes while act
            // runs, such as its mails, lands in the returned text. The finally block puts the old
            // writer back even when an assertion inside act fails.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try { act(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>
        /// Read afresh on each access, so conditions passed to WaitFor see the current stack.
        /// </summary>
        internal static IReadOnlyList<PopupPage> Popups => PopupNavigation.Instance.PopupStack;

        // Opens Login from Home; answers its Sign In and Sign Up tabs.
        static (SignIn, SignUp) OpenLogin()
        {
            TapText(TestPhone.DetailPage, "Login");
            // IsType fails the test unless the tap put Login on top. Single then insists on
            // exactly one form of each kind inside it.
            var login = Assert.IsType<Login>(TestPhone.TopPage);
            var (signIn, signUp) = (login.Descendants().OfType<SignIn>().Single(), login.Descendants().OfType<SignUp>().Single());
            // Each sets its texts on the main thread as it opens; the user types after that.
            TestPhone.WaitFor(() => signIn.FindByName<Button>("EmailLogIn").Text == "SIGN IN" && signUp.FindByName<Button>("ButtonContinue").Text == "SIGN UP");
            return (signIn, signUp);
        }

        static void Fill(Element view, string email, string password, string name = null)
        {
            // A null name leaves the name field untouched, while an empty string clears it, which
            // the empty-name case relies on.
            if (name != null)
                view.FindByName<Entry>("txtName").Text = name;
            view.FindByName<Entry>("txtEmail").Text = email;
            view.FindByName<Entry>("txtPassword").Text = password;
        }

        // The text of the alert that comes up, which is then closed with Ok.
        static string Alert()
        {
            // Waits only for the topmost popup to be an alert. Single then also requires it to be
            // the only popup, so whatever form led to it must already have closed.
            TestPhone.WaitFor(() => Popups.LastOrDefault() is AlertPopUp);
            var alert = Popups.Single();
            var text = alert.FindByName<Label>("SubHeadingLbl").Text;
            Click(alert, "Close");
            return text;
        }

        /// <summary>
        /// The birth time is fixed at 6:00 AM, which is what the Sync assertions expect in each
        /// row.
        /// </summary>
        static UserData Person(string name, string dob, string city) =>
            new UserData { Name = name, Dob = dob, BirthTime = "6:00 AM", City = city };

        /// <summary>
        /// Gives null for a hidden label, so an error label that still holds old text but is not
        /// shown does not count.
        /// </summary>
        static string Shown(Element view, string label) => view.FindByName<Label>(label).IsVisible ? view.FindByName<Label>(label).Text : null;

        // Signs in, which ends off the main thread with the side menu's Home bound, then starts the app again.
        static void SignInAndRestart(SignIn signIn, string email, string password)
        {
            Fill(signIn, email, password);
            Click(signIn, "EmailLogIn");
            // Sign-in is done once the side menu is on top and its detail navigation page shows a
            // page bound to HomeViewModel. Restarting after that leaves on screen only what the
            // app kept.
            TestPhone.WaitFor(() => TestPhone.TopPage is SideBar sideBar && ((NavigationPage)sideBar.Detail).CurrentPage?.BindingContext is HomeViewModel);
            TestPhone.Restart();
        }

        // What another phone of the same account does just as the app's request to the resource leaves, once.
        sealed class Meanwhile : IAuthenticator, IDisposable
        {
            readonly Method _method;
            readonly string _resource;
            Action _act;

            public Meanwhile(Method method, string resource, Action act)
            {
                (_method, _resource, _act) = (method, resource, act);
                // Replaces whatever authenticator the client had; Dispose sets it to null rather
                // than restoring the previous one.
                Postdata.client.Authenticator = this;
            }

            public void Authenticate(IRestClient client, IRestRequest request)
            {
                // RestSharp calls this for each request before sending it. The resource is
                // compared exactly as the app passes it, for example "api/user" with no leading
                // slash. Interlocked.Exchange clears the action as it takes it, so the action runs
                // at most once even if matching requests arrive together.
                if (request.Method == _method && request.Resource == _resource)
                    Interlocked.Exchange(ref _act, null)?.Invoke();
            }

            public void Dispose() => Postdata.client.Authenticator = null;
        }

        [Fact]
        public async Task SignUpVerifyAndSignInLastsAcrossRestartsUntilLogout()
        {
            TestPhone.StartNew();
            var (signIn, signUp) = OpenLogin();
            Fill(signUp, "ravi@example.org", "secret", "Ravi");
            // The service prints the verification mail while it handles the sign-up request, so
            // the click and the alert are wrapped to capture that mail.
            var mail = Printed(() =>
            {
                Click(signUp, "ButtonContinue");
                Assert.Contains("Thank you for signing up", Alert());
            });
            Fill(signIn, "ravi@example.org", "secret");
            Click(signIn, "EmailLogIn");
            // The account exists but is not yet verified, so sign-in is refused before the link is
            // followed.
            Assert.Equal("Your account is not verified, please check the verification mail.", Alert());

            using (var http = new HttpClient())
                await http.GetStringAsync(Regex.Match(mail, @"Mail to ravi@example\.org: verify at (\S+)").Groups[1].Value);
            SignInAndRestart(signIn, "ravi@example.org", "secret");
            // The side menu shows the signed-in name and email above Home even after the restart.
            Assert.Contains("Ravi\nravi@example.org\nHome", TestPhone.ScreenText);
            MenuTests.TapMenu("Logout");
            Assert.DoesNotContain("Logout", TestPhone.ScreenText);
            // After logout, a restart must come back signed out, which shows the logout was kept
            // and not just shown.
            TestPhone.Restart();
            Assert.DoesNotContain("ravi@example.org", TestPhone.ScreenText);
            Assert.Contains("Login", TestPhone.ScreenText);
        }

        [Fact]
        public void SignUpAndSignInRefuseWhatTheyCannotTake()
        {
            TestPhone.StartNew();
            var (signIn, signUp) = OpenLogin();
            // Each case fixes the previous fault and breaks one more field, so the errors come in
            // the order name, email, password.
            Fill(signUp, "mira@example.org", "pw", "");
            Click(signUp, "ButtonContinue");
            Assert.Equal("Please enter your name", Shown(signUp, "lblName"));
            // An address with nothing after the domain's dot, here no dot at all, must be refused
            // by the form itself.
            Fill(signUp, "mira@example", "pw", "Mira");
            Click(signUp, "ButtonContinue");
            Assert.Equal("Email address is not valid", Shown(signUp, "lblEmail"));
            Fill(signUp, "mira@example.org", "", "Mira");
            Click(signUp, "ButtonContinue");
            Assert.Equal("Please enter a password", Shown(signUp, "lblPassword"));
            Fill(signUp, "mira@example.org", "pw", "Mira");
            Click(signUp, "ButtonContinue");
            Assert.Contains("Thank you for signing up", Alert());
            // A second sign-up with the same email is refused, since mira's account now exists.
            Click(signUp, "ButtonContinue");
            Assert.Equal("Someone's already using that email.", Alert());
            // another phone takes the email between the app's check and its request: the service creates no account
            Fill(signUp, "noor@example.org", "pw", "Noor");
            // Just before the app's POST to api/user leaves, the email is put into the service's
            // accounts. The service then answers with an error, and the app must report failure.
            using (new Meanwhile(Method.POST, "api/user", () => TestPhone.Service.Accounts["noor@example.org"] = new LuckService.Account { Info = new UserLoginInfo() }))
            {
                Click(signUp, "ButtonContinue");
                Assert.StartsWith("Sorry! We couldn't create your account.", Alert());
            }

            // The form refuses an empty email before anything is sent.
            Fill(signIn, "", "pw");
            Click(signIn, "EmailLogIn");
            Assert.Equal("Email address is not valid", Shown(signIn, "lblEmail"));
            Fill(signIn, "mira@example.org", "");
            Click(signIn, "EmailLogIn");
            Assert.Equal("The password is not valid", Shown(signIn, "lblPassword"));
            Fill(signIn, "nobody@example.org", "pw");
            Click(signIn, "EmailLogIn");
            Assert.StartsWith("This Email id is not associated with a Obralin account.", Alert());
            // Marks mira verified directly in the service, skipping the mailed link.
            TestPhone.Service.Accounts["mira@example.org"].Verified = true;
            Fill(signIn, "mira@example.org", "wrong");
            Click(signIn, "EmailLogIn");
            // A wrong password brings no alert: the form shows its password error and no popup
            // stays open. The answer comes back from the service, so it is waited for.
            TestPhone.WaitFor(() => Shown(signIn, "lblPassword") == "Please enter a password" && Popups.Count == 0);
            Assert.IsType<Login>(TestPhone.TopPage);

            // From here on the phone reports no network. Both buttons give the same alert, and
            // Login stays on top.
            Environment.SetEnvironmentVariable("GARLALIX_AIRPLANE_MODE", "1");
            Fill(signIn, "mira@example.org", "pw");
            Click(signIn, "EmailLogIn");
            Assert.Equal("There is no network connection.", Alert());
            Click(signUp, "ButtonContinue");
            Assert.Equal("There is no network connection.", Alert());
            Assert.IsType<Login>(TestPhone.TopPage);
        }

        [Fact]
        public void ForgotPasswordMailsTheResetLinkForAKnownEmail()
        {
            TestPhone.StartNew();
            var (signIn, signUp) = OpenLogin();
            // The account is put straight into the service with only an email, without signing up.
            TestPhone.Service.Accounts["lena@example.org"] = new LuckService.Account { Info = new UserLoginInfo { EmailId = "lena@example.org" } };
            ForgotPassword Recover(string email)
            {
                Click(signIn, "Forget");
                // Single requires each earlier form or alert to be closed before Forget is clicked
                // again.
                var forgot = Assert.IsType<ForgotPassword>(Popups.Single());
                TestPhone.WaitFor(() => forgot.FindByName<Label>("Heading").Text == "Forgot Password");
                forgot.FindByName<Entry>("txtEmail").Text = email;
                Click(forgot, "ButtonRecoverPassword");
                return forgot;
            }
            // Empty and malformed addresses are refused by the form itself, without an alert.
            var form = Recover("");
            Assert.Equal("Please enter your email address", Shown(form, "lblEmail"));
            form.FindByName<Entry>("txtEmail").Text = "lena@";
            Click(form, "ButtonRecoverPassword");
            Assert.Equal("Email address is not valid", Shown(form, "lblEmail"));
            Click(form, "ButtonClose");
            Assert.Empty(Popups);

            Recover("nobody@example.org");
            Assert.EndsWith("* This email id does not exist. Please sign up.", Alert());
            var mail = Printed(() =>
            {
                Recover("lena@example.org");
                Assert.StartsWith("We processed your password recovery request!", Alert());
            });
            Assert.Contains("Mail to lena@example.org: reset your password at ", mail);
            // the account is closed from another phone just before the mail would go: the service sends none
            using (new Meanwhile(Method.POST, "api/user/forgotpassword", () => TestPhone.Service.Accounts.Remove("lena@example.org")))
            {
                // The account is removed just as the forgotpassword request leaves, so the service
                // finds no account and prints no mail.
                Recover("lena@example.org");
                Assert.StartsWith("Sorry! We couldn't send you a password retrieval link", Alert());
            }

            Environment.SetEnvironmentVariable("GARLALIX_AIRPLANE_MODE", "1");
            Recover("lena@example.org");
            // Uses Last rather than Single: only the alert on top is checked here, not whether the
            // form beneath it closed.
            Assert.IsType<AlertPopUp>(Popups.Last());
            Assert.Contains("There is no network connection.", TestPhone.ScreenText);
        }

        [Fact]
        public void SyncBringsTheSavedPersonsAndTheAccountsTogether()
        {
            TestPhone.StartNew();
            var (signIn, signUp) = OpenLogin();
            Fill(signUp, "omar@example.org", "pw", "Omar");
            Click(signUp, "ButtonContinue");
            Alert();
            var account = TestPhone.Service.Accounts["omar@example.org"];
            account.Verified = true;
            account.Persons.Add(Person("Kiran", "5 May 1990", "Tokyo"));
            // A person saved on this phone before signing in, while the service already holds
            // Kiran for the account.
            InsertUserDataInfo(Person("Asha", "1 Jan 1980", "Mumbai"));
            SignInAndRestart(signIn, "omar@example.org", "pw");

            TapText(TestPhone.DetailPage, "Sync");
            // Sync is over once the local store holds both persons and no popup is open.
            TestPhone.WaitFor(() => GetUserDataInfo().Count == 2 && Popups.Count == 0);
            Assert.Contains("1 | Asha | 1 Jan 1980 | 6:00 AM\n2 | Kiran | 5 May 1990 | 6:00 AM", TestPhone.ScreenText);
            // For each posted person, the service removes any person of the same name (ignoring
            // case) and appends the posted one. That is why Asha ends up after Kiran.
            Assert.Equal(new[] { "Kiran", "Asha" }, account.Persons.Select(p => p.Name));

            account.Persons.Add(Person("Dev", "9 Sep 2001", "London"));
            TapText(TestPhone.DetailPage, "Sync");
            TestPhone.WaitFor(() => GetUserDataInfo().Count == 3 && Popups.Count == 0);
            Assert.Contains("3 | Dev | 9 Sep 2001 | 6:00 AM", TestPhone.ScreenText);
            // The count stays at 3 after a second sync, because re-sent persons replace their
            // namesakes in the service instead of being added again.
            Assert.Equal(3, account.Persons.Count);
        }
    }
}
