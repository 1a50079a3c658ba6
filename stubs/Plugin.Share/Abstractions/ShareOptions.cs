// Stand-in for Plugin.Share (not served here): share sheet options; the app sets none.
namespace Plugin.Share.Abstractions
{
    public class ShareOptions
    {
    }
}
