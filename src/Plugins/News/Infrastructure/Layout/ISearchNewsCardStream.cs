using Shared.Core.Infrastructure.Layout;

namespace Plugins.News.Infrastructure.Layout
{
    /// <summary>
    /// News stream
    /// </summary>
    public interface ISearchNewsCardStream : ICardStreamWithBehaviour
    {
        /// <summary>
        /// The search value to include in the search
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Path the news search runs against, set together with SearchText.
        /// </summary>
        string QueryPath { get; set; }
    }
}
