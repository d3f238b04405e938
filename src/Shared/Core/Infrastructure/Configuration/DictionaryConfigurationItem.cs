using System.Collections.Generic;
using Shared.Core.Infrastructure.Exceptions;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// A keyed set of typed configuration items. A missing key gives null (or the default value).
    /// </summary>
    public sealed class DictionaryConfigurationItem
    {
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public static DictionaryConfigurationItem ParseItem(BinaryConfigurationFileItem fileItem)
        {
            if (fileItem == null || fileItem.Type != ItemType.Dictionary)
            {
                throw new PlatformException(PlatformExceptionCode.InvalidConfigurationFile);
            }

            var dictionary = new DictionaryConfigurationItem();
            foreach (var child in fileItem.ChildItems ?? new BinaryConfigurationFileItem[0])
            {
                if (child == null || !child.HasKey)
                {
                    throw new PlatformException(PlatformExceptionCode.InvalidConfigurationFile);
                }

                dictionary.items[child.Key] = BinaryConfigurationFileItem.CreateConfigurationItem(child);
            }

            return dictionary;
        }

        public DictionaryConfigurationItem GetDictionary(string key) => this.Get<DictionaryConfigurationItem>(key);

        public string GetString(string key) => this.Get<StringConfigurationItem>(key)?.Value;

        public int GetInt32(string key, int defaultValue = 0) => this.Get<Int32ConfigurationItem>(key)?.Value ?? defaultValue;

        private T Get<T>(string key) where T : class
        {
            return key != null && this.items.TryGetValue(key, out var value) ? value as T : null;
        }
    }
}
