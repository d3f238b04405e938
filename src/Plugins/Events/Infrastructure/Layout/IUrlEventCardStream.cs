/*
 * Extends the behaviour-aware card stream contract with a settable Url string.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    public interface IUrlEventCardStream : ICardStreamWithBehaviour
    {
        string Url { get; set; }
    }
}
