using Plugins.Learning.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Learning.ViewModels
{
    /// <summary>
    /// The learning search tab; before any text it shows the placeholder page.
    /// </summary>
    public class SearchLearningCardsViewModel : BaseContentCardsViewModel
    {
        public const string PlaceholderPageName = "PlaceholderPage";
        public const string SearchPageName = "SearchLearningPage";
        private const string SearchStreamName = "SearchStream";

        public SearchLearningCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override bool IsSearch { get; set; } = true;

        public override string PageName => SearchPageName;

        public override string Title => string.Empty;

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildStreams(SearchPageName, info, Random);
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(SearchPageName, info, layoutStreams, Random);
            layoutStreams.GetStream<ISearchLearningCardStream>(SearchStreamName).SearchText = SearchText;
            return layout;
        }

        public override CardStreams CreatePlaceholderCardStreams(CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildStreams(PlaceholderPageName, info, Random);
        }

        public override CardLayout CreatePlaceholderCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildCardLayout(PlaceholderPageName, info, layoutStreams, Random);
        }
    }
}
