/*
 * Card page for past events. Both the layout and the streams are built from the factory definition
 * registered under PastEventsPageName using the base Random, and the past-events stream in the
 * layout is pointed at this page's QueryPath.
 */
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Events.ViewModels
{
    public class PastEventCardsViewModel : BaseContentCardsViewModel
    {
        /// <summary>
        /// Stream name looked up in CreateCardLayout.
        /// </summary>
        const string PastEventsStreamName = "PastEventsStream";

        public const string PastEventsPageName = "PastEventsPage";

        public PastEventCardsViewModel(IStrings strings,
                                              IFeatureService featureService,
                                              ICardLayoutStyleManager cardLayoutStyleManager,
                                              CardLayoutFactoryManager cardLayoutFactoryManager) : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
            this.cardLayoutFactoryManager = cardLayoutFactoryManager;
        }

        /// <summary>
        /// Expects layoutStreams to hold an IPastEventCardStream under PastEventsStreamName;
        /// copying QueryPath onto it is what ties that stream to this page's query.
        /// </summary>
        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(PastEventsPageName, info, layoutStreams, Random);

            // Setup the past events stream based on the provided query path
            var playlistStream = layoutStreams.GetStream<Plugins.Events.Infrastructure.Layout.IPastEventCardStream>(PastEventsStreamName);
            playlistStream.QueryPath = QueryPath;

            return layout;
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return cardLayoutFactoryManager.BuildStreams(PastEventsPageName, info, Random);
        }

    }
}
