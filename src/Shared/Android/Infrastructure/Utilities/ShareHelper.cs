using Android.Content;

namespace Shared.Android.Infrastructure.Utilities
{
    public static class ShareHelper
    {
        /// <summary>
        /// A chooser that shares a link as plain text.
        /// </summary>
        public static Intent GetShareIntent(string subject, string title, string url)
        {
            var send = new Intent(Intent.ActionSend)
                .SetType("text/plain")
                .PutExtra(Intent.ExtraSubject, subject)
                .PutExtra(Intent.ExtraText, url);
            return Intent.CreateChooser(send, title);
        }
    }
}
