/*
 * Xamarin.Forms view that holds an ad size picked from Sizes; the constructor only makes the
 * background transparent.
 */
using Xamarin.Forms;

namespace GarlaLix.Interfaces
{
    public class AdBanner : View
    {
        public enum Sizes
        {
            Standardbanner,
            LargeBanner,
            MediumRectangle,
            FullBanner,
            Leaderboard,
            SmartBannerPortrait
        }

        public Sizes Size { get; set; }

        public AdBanner()
        {
            BackgroundColor = Color.Transparent;
        }
    }
}
