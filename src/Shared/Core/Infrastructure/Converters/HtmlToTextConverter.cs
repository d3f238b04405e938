using System.Net;
using System.Text.RegularExpressions;

namespace Shared.Core.Infrastructure.Converters
{
    public static class HtmlToTextConverter
    {
        /// <summary>
        /// Drops the tags, decodes the entities and folds white space.
        /// </summary>
        public static string ToPlainText(this string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }

            var text = Regex.Replace(html, @"<br\s*/?>|</p>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            return Regex.Replace(text, @"\s+", " ").Trim();
        }
    }
}
