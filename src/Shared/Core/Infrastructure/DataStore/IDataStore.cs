using System.Collections.Concurrent;

namespace Shared.Core.Infrastructure.DataStore
{
    /// <summary>
    /// Hands parameters from one screen to the next.
    /// </summary>
    public interface IDataStore
    {
        void Put(string key, object value);

        /// <summary>
        /// The value left under the key (default when none), which stays for the next reader.
        /// </summary>
        T Get<T>(string key);
    }

    public class DataStore : IDataStore
    {
        private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

        public void Put(string key, object value) => values[key] = value;

        public T Get<T>(string key) => values.TryGetValue(key, out var value) && value is T typed ? typed : default;
    }
}
