using Plugins.Learning.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Content;

namespace Plugins.Learning.ViewModels
{
    /// <summary>
    /// The learning feed, or one followed topic's learning feed when given a query path.
    /// </summary>
    public class LearningCardsViewModel : BaseContentCardsViewModel
    {
        private const string LearningPageName = "LearningPage";
        private const string LearningStreamName = "LearningStream";

        public LearningCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildStreams(LearningPageName, info, Random);
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(LearningPageName, info, layoutStreams, Random);
            layoutStreams.GetStream<ILearningCardStream>(LearningStreamName).QueryPath = QueryPath;
            return layout;
        }
    }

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

    /// <summary>
    /// The cards of a learning path, read from its link.
    /// </summary>
    public class UrlLearningCardsViewModel : BaseContentCardsViewModel
    {
        private const string UrlLearningPageName = "UrlLearningPage";
        private const string UrlStreamName = "UrlStream";

        public UrlLearningCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildStreams(UrlLearningPageName, info, Random);
        }

        public override CardLayout CreateCardLayout(CardStreams streams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(UrlLearningPageName, info, streams, Random);
            streams.GetStream<IUrlLearningCardStream>(UrlStreamName).Url = Url;
            return layout;
        }
    }

    /// <summary>
    /// A learning path's screen, opened from its collection link.
    /// </summary>
    public class LearningPathViewModel : BaseContentCollectionViewModel
    {
    }
}
