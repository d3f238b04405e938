using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// The in-code configuration dictionaries, one for each market that has one.
    /// </summary>
    public static class PrebuiltDictionary
    {
        private static readonly Dictionary<string, Func<DictionaryConfigurationItem>> Dictionaries =
            new Dictionary<string, Func<DictionaryConfigurationItem>>(StringComparer.OrdinalIgnoreCase)
            {
                { "de-de", () => new PrebuiltDictionary_de_de().GetDictionary() },
                { "en-us", () => new PrebuiltDictionary_en_us().GetDictionary() },
                { "es-es", () => new PrebuiltDictionary_es_es().GetDictionary() },
                { "fr-fr", () => new PrebuiltDictionary_fr_fr().GetDictionary() },
                { "ko-kr", () => new PrebuiltDictionary_ko_kr().GetDictionary() },
                { "pt-br", () => new PrebuiltDictionary_pt_br().GetDictionary() },
                { "ru-ru", () => new PrebuiltDictionary_ru_ru().GetDictionary() },
                { "zh-cn", () => new PrebuiltDictionary_zh_cn().GetDictionary() },
                { "zh-tw", () => new PrebuiltDictionary_zh_tw().GetDictionary() },
            };

        public static bool HasDictionary(string market)
        {
            return market != null && Dictionaries.ContainsKey(market);
        }

        public static DictionaryConfigurationItem GetDictionary(string market)
        {
            return HasDictionary(market) ? Dictionaries[market]() : null;
        }
    }
}
