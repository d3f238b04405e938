using Plugins.Learning.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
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
}
