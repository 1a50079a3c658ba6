// Stand-in for Rg.Plugins.Popup (not served here): set-up called when the activity starts.
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // A new activity starts with no popups open.
        public static void Init(object context)
        {
            PopupNavigation.Instance.Clear();
        }
    }
}
