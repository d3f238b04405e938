/*
 * Builds the events search results page. The regular streams and layout come from the
 * SearchEventsPage definitions, while the placeholder pair comes from PlaceholderPage.
 * CreateCardLayout looks up the SearchStream entry as ISearchEventCardStream and copies SearchText
 * into it. The streams must therefore be built first, and the search text is passed along with
 * each new layout.
 */
using System;
using Plugins.Events.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Events.ViewModels
{
    public class SearchEventCardsViewModel : BaseContentCardsViewModel
    {
        public const string PlaceholderPageName = "PlaceholderPage";

        public const string SearchPageName = "SearchEventsPage";

        /// <summary>
        /// Defaults to true; the setter allows changing it after construction.
        /// </summary>
        public override bool IsSearch { get; set; } = true;

        private const string SearchStreamName = "SearchStream";

        public SearchEventCardsViewModel(
            IStrings strings, 
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base (strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override string PageName => SearchPageName;

        /// <summary>
        /// An empty title instead of a page title string.
        /// </summary>
        public override string Title => string.Empty;

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            var streams = cardLayoutFactoryManager.BuildStreams(SearchPageName, info, Random);
            return streams;
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            // build the layout
            var layout = cardLayoutFactoryManager.BuildCardLayout(SearchPageName, info, layoutStreams, Random);

            // get the streams
            var searchStream = layoutStreams.GetStream<ISearchEventCardStream>(SearchStreamName);
            searchStream.SearchText = SearchText;
            
            return layout;
        }

        /// <summary>
        /// Uses the same Random as the real layout, but the PlaceholderPage definitions; no stream
        /// receives the search text here.
        /// </summary>
        public override CardLayout CreatePlaceholderCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(PlaceholderPageName, info, layoutStreams, Random);
            return layout;
        }

        public override CardStreams CreatePlaceholderCardStreams(CardLayoutStyleInfo info)
        {
            // Built from PlaceholderPage and kept apart from the search streams, so placeholder
            // cards never reach SearchStream.
            var streams = cardLayoutFactoryManager.BuildStreams(PlaceholderPageName, info, Random);
            return streams;
        }
    }
}
