using Shared.Core.Infrastructure.Layout;

namespace Plugins.Learning.Infrastructure.Layout
{
    /// <summary>
    /// Learning feed filtered by both search text and a query path.
    /// </summary>
    public interface ISearchLearningCardStream : ICardStreamWithBehaviour
    {
        /// <summary>
        /// The search value to include in the search
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Path the learning search runs against, set with SearchText.
        /// </summary>
        string QueryPath { get; set; }
    }
}
