// Stand-in for Plugin.Share (not served here): what is handed to the share sheet.
namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Text { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }
    }
}
