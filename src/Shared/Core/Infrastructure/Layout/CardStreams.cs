using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// The named streams of one page.
    /// </summary>
    public class CardStreams
    {
        private readonly Dictionary<string, ICardStream> streams = new Dictionary<string, ICardStream>();

        public IEnumerable<ICardStream> All => streams.Values;

        public void AddStream(string name, ICardStream stream)
        {
            streams[name] = stream;
        }

        public T GetStream<T>(string name) where T : class
        {
            return streams.TryGetValue(name, out var stream) ? stream as T : null;
        }
    }
}
