/*
 * Extends the behaviour-aware card stream contract with a settable QueryPath string.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Communities.Infrastructure.Layout
{
    public interface ICommunityCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
