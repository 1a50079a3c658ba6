/*
 * Code-behind for a tabbed login page that sets its header labels and the titles of its two tabs
 * on the main thread.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarlaLix.Views.Screen;

namespace GarlaLix.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : TabbedPage
    {
        public Login()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the NavHead, SubHead, SignIn and
            // SignUp elements set here; it is not awaited, so the constructor returns without
            // waiting.
            LoadInterface().SafeFireAndForget();
        }

        public async Task LoadInterface()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                NavHead.Text = "GarlaLix";
                SubHead.Text = "Log In";

                SignIn.Title = "Sign In";
                SignUp.Title = "Sign Up";

            });
        }
    }
}
