/*
 * Android fragment for the hub's search tab; after the base binding it turns on the search bar,
 * where the text for SearchCommunityCardsViewModel is entered.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Plugins.Communities.Infrastructure.Layout;
using Plugins.Communities.ViewModels;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure;
using Shared.Core.ViewModels;

namespace Plugins.Communities.Views.Android
{
	[Register("plugins.communities.views.android.SearchCommunityCardsFragment")]
	public class SearchCommunityCardsFragment : BaseContentCardsFragment<SearchCommunityCardsViewModel>
	{
		protected override void BindFragment(Bundle savedInstanceState)
		{
			base.BindFragment(savedInstanceState);
			// Called after base binding, so the search bar is enabled on a fully bound fragment.
			EnableSearchBar();
		}
	}
}
