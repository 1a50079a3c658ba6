/*
 * Popup page whose constructor only loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views.PopUpPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadScreenPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public LoadScreenPopUp()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
