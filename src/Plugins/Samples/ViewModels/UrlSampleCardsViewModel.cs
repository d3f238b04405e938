/*
 * Card view model for a sample collection opened from a URL. Its streams and layout come from the
 * UrlSamplesPage definition, and after the layout is built the UrlStream stream receives this
 * page's Url.
 */
using Plugins.Samples.Infrastructure.Layout;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.ViewModels.Content;

namespace Plugins.Samples.ViewModels
{
    public class UrlSampleCardsViewModel : BaseContentCardsViewModel
    {
        /// <summary>
        /// These must match the page and stream names that the factory manager's definitions
        /// contain.
        /// </summary>
        private const string UrlSamplesPageName = "UrlSamplesPage";
        private const string UrlStreamName = "UrlStream";

        public UrlSampleCardsViewModel(
            IStrings strings,
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            return this.cardLayoutFactoryManager.BuildStreams(
                            UrlSamplesPageName,
                            info,
                            this.Random);
        }

        public override CardLayout CreateCardLayout(CardStreams streams, CardLayoutStyleInfo info)
        {
            var cardLayout = this.cardLayoutFactoryManager.BuildCardLayout(
                               UrlSamplesPageName,
                               info,
                               streams,
                               this.Random);

            // Update the stream
            var urlCommunityStream = streams.GetStream<IUrlSampleCardStream>(UrlStreamName);
            // Assigned after BuildCardLayout, on the same streams object the layout was built
            // with.
            urlCommunityStream.Url = this.Url;

            return cardLayout;
        }
    }
}
