/*
 * Builds an events page driven by a URL, from layout definitions named UrlEventsPage. After
 * CreateCardStreams builds the streams, CreateCardLayout builds the layout over them, finds the
 * UrlStream entry as IUrlEventCardStream and sets its Url.
 */
using System;
using Plugins.Events.Infrastructure.Layout;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Events.ViewModels
{
    public class UrlEventCardsViewModel : BaseContentCardsViewModel
    {
        private const string UrlEventsPageName = "UrlEventsPage";

        private const string UrlStreamName = "UrlStream";

        public UrlEventCardsViewModel(
            IStrings strings,
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            var layoutStreams = cardLayoutFactoryManager.BuildStreams(UrlEventsPageName, info, Random);
            return layoutStreams;
        }

        public override CardLayout CreateCardLayout(CardStreams streams, CardLayoutStyleInfo info)
        {
            var layout = cardLayoutFactoryManager.BuildCardLayout(UrlEventsPageName, info, streams, Random);

            var urlStream = streams.GetStream<IUrlEventCardStream>(UrlStreamName);
            // Only the stream named UrlStream gets the Url; other streams on the page are left as
            // built.
            urlStream.Url = Url;

            return layout;
        }
    }
}
