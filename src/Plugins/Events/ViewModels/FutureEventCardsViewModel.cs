/*
 * Builds the future events page from layout definitions named FutureEventsPage. CreateCardStreams
 * must run first, since CreateCardLayout takes the built streams. CreateCardLayout finds the
 * FutureEventsStream entry as IFutureEventCardStream and hands it QueryPath, so that stream's
 * LoadCardsAsync queries that path.
 */
using System;
using Plugins.Events.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Events.ViewModels
{
    public class FutureEventCardsViewModel : BaseContentCardsViewModel
    {
        private const string FutureEventsPageName = "FutureEventsPage";

        private const string FutureEventsStreamName = "FutureEventsStream";

        public FutureEventCardsViewModel(
            IStrings strings,
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            var streams = cardLayoutFactoryManager.BuildStreams(FutureEventsPageName, info, Random);
            return streams;
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            // build the layout
            var layout = cardLayoutFactoryManager.BuildCardLayout(FutureEventsPageName, info, layoutStreams, Random);

            // get the streams
            var eventCardStream = layoutStreams.GetStream<IFutureEventCardStream>(FutureEventsStreamName);
            // FutureEventCardStream reads QueryPath only when LoadCardsAsync creates its query, so
            // a value set later applies only from the next full load.
            eventCardStream.QueryPath = QueryPath;

            return layout;
        }
    }
}
