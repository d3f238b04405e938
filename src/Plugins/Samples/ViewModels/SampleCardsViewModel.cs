/*
 * Card view model for one favorite sample topic. It builds its streams and its layout from the
 * SamplesPage definition held by the card layout factory manager. After the layout is built, it
 * hands this page's QueryPath to the SamplesStream stream.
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
    public class SampleCardsViewModel : BaseContentCardsViewModel
    {
        /// <summary>
        /// These must match the page and stream names that the factory manager's definitions
        /// contain.
        /// </summary>
        private const string SamplesPageName = "SamplesPage";
        private const string SamplesStreamName = "SamplesStream";

        public SampleCardsViewModel(
            IStrings strings,
            IFeatureService featureService,
            ICardLayoutStyleManager cardLayoutStyleManager,
            CardLayoutFactoryManager cardLayoutFactoryManager)
            : base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
        {
        }

        public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
        {
            // Streams come first; CreateCardLayout is given these same streams to build the layout
            // on.
            return this.cardLayoutFactoryManager.BuildStreams(
                            SamplesPageName,
                            info,
                            this.Random);
        }

        public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
        {
            var cardLayout = this.cardLayoutFactoryManager.BuildCardLayout(
                               SamplesPageName,
                               info,
                               layoutStreams,
                               this.Random);

            // Update the stream
            var communityStream = layoutStreams.GetStream<ISampleCardStream>(SamplesStreamName);
            // The layout was built from layoutStreams, so the stream that receives QueryPath here
            // is the one the layout is built on.
            communityStream.QueryPath = this.QueryPath;

            return cardLayout;
        }
    }
}
