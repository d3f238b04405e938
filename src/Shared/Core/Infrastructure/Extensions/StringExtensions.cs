using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Core.Infrastructure.Configuration;

namespace Shared.Core.Infrastructure.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Joins the parts that are not null or empty with the separator.
        /// </summary>
        public static string Concat(string separator, params string[] parts)
        {
            return Concat(separator, (IEnumerable<string>)parts);
        }

        public static string Concat(string separator, IEnumerable<string> parts)
        {
            return string.Join(separator, (parts ?? Enumerable.Empty<string>()).Where(p => !string.IsNullOrEmpty(p)));
        }

        /// <summary>
        /// True when the text holds every word.
        /// </summary>
        public static bool ContainsAll(this string text, IEnumerable<string> words, StringComparison comparison)
        {
            return text != null && words.All(word => text.IndexOf(word, comparison) >= 0);
        }

        /// <summary>
        /// A count in short form: 950, 1.5K, 12K, 2.3M.
        /// </summary>
        public static string ToShortString(this int value)
        {
            if (Math.Abs(value) >= 1000000)
            {
                return (value / 1000000d).ToString("0.#", CultureInfo.CurrentCulture) + "M";
            }

            if (Math.Abs(value) >= 1000)
            {
                return (value / 1000d).ToString("0.#", CultureInfo.CurrentCulture) + "K";
            }

            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Whether the URL matches the market's FirstPartyUrlPattern.
        /// </summary>
        public static bool IsFirstPartyUrl(this string url)
        {
            var pattern = Locator.Instance.Resolve<IConfigurationManager>().Custom?.GetString("FirstPartyUrlPattern");
            return url != null && !string.IsNullOrEmpty(pattern) && Regex.IsMatch(url, pattern);
        }
    }
}
