/*
 * Declares one method, ShowAd, which an implementer uses to display an ad.
 */
namespace GarlaLix.Interfaces
{
    public interface IAdInterstitial
    {
        void ShowAd();
    }
}
