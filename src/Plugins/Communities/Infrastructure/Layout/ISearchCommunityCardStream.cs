using Shared.Core.Infrastructure.Layout;

namespace Plugins.Communities.Infrastructure.Layout
{

    /// <summary>
    /// Community feed filtered by both search text and a query path.
    /// </summary>
    public interface ISearchCommunityCardStream : ICardStreamWithBehaviour
    {
        /// <summary>
        /// The search value to include in the search
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Path the search runs against, set alongside SearchText.
        /// </summary>
        string QueryPath { get; set; }
    }
}
