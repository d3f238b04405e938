/*
 * Adds a settable Url string to the behaviour-aware card stream contract.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Learning.Infrastructure.Layout
{
    public interface IUrlLearningCardStream : ICardStreamWithBehaviour
    {
        string Url { get; set; }
    }
}
