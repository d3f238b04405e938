using Shared.Core.Infrastructure.Layout;

namespace Plugins.Samples.Infrastructure.Layout
{
    /// <summary>
    /// Sample feed filtered by both search text and a query path.
    /// </summary>
    public interface ISearchSampleCardStream : ICardStreamWithBehaviour
    {
        string SearchText { get; set; }

        string QueryPath { get; set; }
    }
}
