/*
 * Extends the behaviour-aware card stream contract with a settable QueryPath string.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    public interface IFutureEventCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
