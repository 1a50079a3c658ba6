// Stand-in for Plugin.Share (not served here): the share sheet is the phone's, so this reports
// what would be shared, one line on Console.Out.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    public class ShareImplementation
    {
        public Task<bool> Share(ShareMessage message, ShareOptions options)
        {
            Console.Out.WriteLine("Share: " + OneLine(message.Title) + " | " + OneLine(message.Text) + " | " + OneLine(message.Url));
            return Task.FromResult(true);
        }

        private static string OneLine(string value)
        {
            return (value ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        }
    }
}
