/*
 * Card view model for the search tab of the Samples hub. It builds its streams and layout from the
 * SearchSamplesPage definition and passes the current SearchText to the SearchStream stream.
 * Placeholder streams and layout come from the PlaceholderPage definition instead. IsSearch
 * defaults to true and Title is an empty string.
 */
using Plugins.Samples.Infrastructure.Layout;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;

namespace Plugins.Samples.ViewModels
{
    public class SearchSampleCardsViewModel : BaseContentCardsViewModel
    {
        public const string PlaceholderPageName = "PlaceholderPage";
        public const string SearchPageName = "SearchSamplesPage";
        /// <summary>
        /// The stream name that the SearchSamplesPage definition must provide; CreateCardLayout
        /// looks it up.
        /// </summary>
        private const string SearchStreamName = "SearchStream";

        public override bool IsSearch { get; set; } = true;

        public SearchSampleCardsViewModel(
            IStrings strings,
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override string PageName => SearchPageName;
        public override string Title => string.Empty;

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return this.cardLayoutFactoryManager.BuildStreams(
                            SearchPageName,
                            info,
                            this.Random);
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var cardLayout = this.cardLayoutFactoryManager.BuildCardLayout(
                               SearchPageName,
                               info,
                               layoutStreams,
                               this.Random);

            // Update the stream
            var communityStream = layoutStreams.GetStream<ISearchSampleCardStream>(SearchStreamName);
            // The text is copied once, when the layout is built, into the stream the layout was
            // built from.
            communityStream.SearchText = this.SearchText;

            return cardLayout;
        }

        /// <summary>
        /// The placeholder layout uses the PlaceholderPage definition and passes no search text to
        /// any stream.
        /// </summary>
        public override CardLayout CreatePlaceholderCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var cardLayout = this.cardLayoutFactoryManager.BuildCardLayout(
                            PlaceholderPageName,
                            info,
                            layoutStreams,
                            this.Random);

            return cardLayout;
        }

        /// <summary>
        /// Uses the same PlaceholderPage name as CreatePlaceholderCardLayout, so the placeholder
        /// layout and its streams come from one definition.
        /// </summary>
        public override CardStreams CreatePlaceholderCardStreams(CardLayoutStyleInfo info)
        {
            return this.cardLayoutFactoryManager.BuildStreams(
                            PlaceholderPageName,
                            info,
                            this.Random);
        }

    }
}
