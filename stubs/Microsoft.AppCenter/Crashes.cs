// Stand-in for Microsoft.AppCenter.Crashes (not served here): a tracked error is written as one
// line to Console.Error.
using System;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception)
        {
            Console.Error.WriteLine("Crashes.TrackError: " + exception.GetType().FullName + ": " + exception.Message);
        }
    }
}
