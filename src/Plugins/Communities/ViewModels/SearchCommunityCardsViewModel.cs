/*
 * Search tab of the communities hub. It marks itself as a search page with an empty title, and it
 * builds its real and placeholder cards from two separate named page definitions. SearchText is
 * pushed into the search stream each time the real layout is built, so the layout reflects the
 * text current at that moment.
 */
using System;
using Plugins.Communities.Infrastructure.Layout;
using Shared.Core.Cards.Topic;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Content;

namespace Plugins.Communities.ViewModels
{
	public class SearchCommunityCardsViewModel : BaseContentCardsViewModel
	{
		public const string PlaceholderPageName = "PlaceholderPage";
		public const string SearchPageName = "SearchCommunitiesPage";

		private const string SearchStreamName = "SearchStream";

		/// <summary>
		/// Overrides the base flag so the page is treated as a search page from construction on.
		/// </summary>
		public override bool IsSearch { get; set; } = true;

		public SearchCommunityCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
			: base(strings, featureService, cardLayoutStyleManager, cardLayoutFactoryManager)
		{

		}

		public override string PageName => SearchPageName;

		/// <summary>
		/// Empty title, so the tab carries no text label of its own.
		/// </summary>
		public override string Title => string.Empty;

		/// <summary>
		/// Streams and layout both use SearchPageName, so the layout can find SearchStreamName
		/// among the streams.
		/// </summary>
		public override CardStreams CreateCardStreams(CardLayoutStyleInfo info)
		{
			var streams = cardLayoutFactoryManager.BuildStreams(SearchPageName, info, Random);
			return streams;
		}

		public override CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
		{
			CardLayout layout = cardLayoutFactoryManager.BuildCardLayout(SearchPageName, info, layoutStreams, Random);

			var stream = layoutStreams.GetStream<ISearchCommunityCardStream>(SearchStreamName);
			// Copies the current search text into the stream; later text changes reach it only
			// through a new layout.
			stream.SearchText = SearchText;

			return layout;
		}

		/// <summary>
		/// Placeholder layout and streams come from PlaceholderPageName, apart from the real search
		/// page definition.
		/// </summary>
		public override CardLayout CreatePlaceholderCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info)
		{
			CardLayout placeholderLayout = cardLayoutFactoryManager.BuildCardLayout(PlaceholderPageName, info, layoutStreams, Random);
			return placeholderLayout;
		}

		public override CardStreams CreatePlaceholderCardStreams(CardLayoutStyleInfo info)
		{
			var streams = cardLayoutFactoryManager.BuildStreams(PlaceholderPageName, info, Random);
			return streams;
		}
	}
}
