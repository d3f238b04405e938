/*
 * Adds a settable QueryPath string to the behaviour-aware card stream contract.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    public interface IPastEventCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
