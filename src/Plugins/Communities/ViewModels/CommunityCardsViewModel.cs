/*
 * Card page for one community topic: it builds a named stream set and card layout, and passes its
 * QueryPath into the community stream.
 */
using Plugins.Communities.Infrastructure.Layout;
using Shared.Core.Cards.Topic;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels.Content;

namespace Plugins.Communities.ViewModels
{
	public class CommunityCardsViewModel : BaseContentCardsViewModel
	{
		public const string CommunitiesPageName = "CommunitiesPage";
		public const string CommunitiesStreamName = "CommunitiesStream";

		public CommunityCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
			: base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
		{

		}

		public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
		{
			// The layout is built from the same page name as the streams, so it can look up
			// CommunitiesStreamName in them.
			CardLayout layout = cardLayoutFactoryManager.BuildCardLayout(CommunitiesPageName, info, layoutStreams, Random);

			var stream = layoutStreams.GetStream<ICommunityCardStream>(CommunitiesStreamName);
			// Copying QueryPath here points the stream at this page's topic each time a layout is
			// created.
			stream.QueryPath = this.QueryPath;

			return layout;
		}

		public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
		{
			var streams = cardLayoutFactoryManager.BuildStreams(CommunitiesPageName, info, Random);
			return streams;
		}
	}
}
