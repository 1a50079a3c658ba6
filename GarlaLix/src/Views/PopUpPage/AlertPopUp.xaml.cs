/*
 * Shows a popup with a heading and subheading and closes it when OK is tapped; the constructor
 * stores both strings, builds the XAML, then copies them into the labels.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Models;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views.PopUpPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertPopUp : PopupPage
    {
        public string Heading { get; set; }

        public string SubHeading { get; set; }
        public AlertPopUp(string heading, string subHeading)
        {
            Heading = heading;
            SubHeading = subHeading;
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels that Bind writes to.
            Bind();
        }


        private void Bind()
        {
            HeadingLbl.Text = Heading;
            SubHeadingLbl.Text = SubHeading;
        }

        void btnOk_Clicked(System.Object sender, System.EventArgs e)
        {
            // Pops the topmost page on the popup stack.
            PopupNavigation.Instance.PopAsync();
        }
    }
}
