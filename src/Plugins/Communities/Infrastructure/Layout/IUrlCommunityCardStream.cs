/*
 * Extends the behaviour-aware card stream contract with an Init method taking a URL.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Communities.Infrastructure.Layout
{
    public interface IUrlCommunityCardStream : ICardStreamWithBehaviour
    {
        void Init(string url);
    }
}
