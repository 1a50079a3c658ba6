// Stand-in for Rg.Plugins.Popup (not served here): what a popup page's Animation holds.
namespace Rg.Plugins.Popup.Animations
{
    public interface IPopupAnimation
    {
    }
}
