/*
 * Adds a settable QueryPath string to the behaviour-aware card stream contract.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Learning.Infrastructure.Layout
{
    public interface ILearningCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
