using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    /// <summary>
    /// Event feed filtered by both search text and a query path.
    /// </summary>
    public interface ISearchEventCardStream : ICardStreamWithBehaviour
    {
        /// <summary>
        /// The search value to include in the search
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Path the event search runs against, set with SearchText.
        /// </summary>
        string QueryPath { get; set; }
    }

}
