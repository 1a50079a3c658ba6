// Stand-in for Rg.Plugins.Popup (not served here): where a popup animation starts and ends.
namespace Rg.Plugins.Popup.Models
{
    public enum PopupPosition
    {
        Center
    }
}
