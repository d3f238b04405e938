using Shared.Core.Infrastructure.Layout;

namespace Plugins.Samples.Infrastructure.Layout
{
    /// <summary>
    /// Sample card feed narrowed by a query path.
    /// </summary>
    public interface ISampleCardStream : ICardStreamWithBehaviour
    {
        string QueryPath { get; set; }
    }
}
