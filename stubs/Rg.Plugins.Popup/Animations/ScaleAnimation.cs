// Stand-in for Rg.Plugins.Popup (not served here): the scale-in/scale-out settings of a popup.
// There is no screen here, so the animation finishes at once and these are only kept.
using Rg.Plugins.Popup.Models;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation : IPopupAnimation
    {
        public PopupPosition PositionIn { get; set; }

        public PopupPosition PositionOut { get; set; }

        public double ScaleIn { get; set; }

        public double ScaleOut { get; set; }

        public uint DurationIn { get; set; }

        public uint DurationOut { get; set; }

        public Easing EasingIn { get; set; }

        public Easing EasingOut { get; set; }

        public bool HasBackgroundAnimation { get; set; }
    }
}
