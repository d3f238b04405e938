/*
 * Extends the behaviour-aware card stream contract with a settable QueryPath string.
 */
using Shared.Core.Infrastructure.Layout;

namespace Plugins.People.Infrastructure.Layout
{
    public interface IPeopleCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
