// Stand-in for Rg.Plugins.Popup (not served here): tells a popup page it was opened or closed.
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Extensions
{
    internal static class PopupPageExtensions
    {
        internal static void SendOpened(this PopupPage page)
        {
            page.Parent = Application.Current;
            page.SendAppearing();
        }

        internal static void SendClosed(this PopupPage page)
        {
            page.SendDisappearing();
            page.Parent = null;
        }
    }
}
