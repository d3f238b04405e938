using Plugins.Learning.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Learning.ViewModels
{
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
}
