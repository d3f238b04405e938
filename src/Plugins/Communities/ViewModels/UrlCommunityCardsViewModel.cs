/*
 * Card page driven by a URL: it builds streams and a layout from one named page definition and
 * starts the URL stream with the inherited Url.
 */
using Plugins.Communities.Infrastructure.Layout;
using Shared.Core.Cards.Topic;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Communities.ViewModels
{
	public class UrlCommunityCardsViewModel : BaseContentCardsViewModel
	{
		private const string UrlCommunitiesPageName = "UrlCommunitiesPage";
		private const string UrlStreamName = "UrlStream";

		public UrlCommunityCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
			: base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
		{

		}

		public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
		{
			// Streams use the same page name as the layout below, so the layout can look up
			// UrlStreamName in them.
			var streams = cardLayoutFactoryManager.BuildStreams(UrlCommunitiesPageName, info, Random);
			return streams;
		}

		public override CardLayout CreateCardLayout(CardStreams streams, CardLayoutStyleInfo info)
		{
			var layout = cardLayoutFactoryManager.BuildCardLayout(UrlCommunitiesPageName, info, streams, Random);

			var stream = streams.GetStream<IUrlCommunityCardStream>(UrlStreamName);
			// Init hands the base class's Url to the stream each time a layout is created.
			stream.Init(Url);

			return layout;
		}
	}
}
