// Stand-in for Microsoft.AppCenter.Analytics (not served here): the service type passed to AppCenter.Start.
namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}
