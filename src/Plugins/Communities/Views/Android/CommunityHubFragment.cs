/*
 * Android view for the communities hub: it shows the hub view model's pages as tabs, picks a card
 * fragment for each page type, and turns topic navigation requests into tab selection. It asks the
 * view model to show the home page first, and its more-actions menu opens the all-topics list or
 * contribution URLs for communities and collections.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Tabs;
using Plugins.Communities.ViewModels;
using Shared.Android.Views;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Settings;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels;
using System;
using Android.Content;

namespace Plugins.Communities.Views.Android
{
	/// <summary>
	/// Register exposes the type to Android under the given Java class name.
	/// </summary>
	[Register("plugins.communities.views.android.CommunityHubFragment")]
	public class CommunityHubFragment: HubFragment<CommunityHubViewModel>, INavigationHandler
	{
		private TabLayout tabLayout;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			// Kept for HandleNavigation, which selects tabs directly, and disposed in
			// OnDestroyView.
			tabLayout = view.FindViewById<TabLayout>(Resource.Id.fragment_hub_tablayout);
			return view;
		}

		protected override void InitializeViewWithViewModel(Bundle savedInstanceState)
		{
			base.InitializeViewWithViewModel(savedInstanceState);
			// Makes CommunityHubViewModel put its home page in Pages before favorite pages load.
			ViewModel.ShowMyCommunitiesFirst = true;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();

			tabLayout.Dispose();
		}

		public override void OnPause()
		{
			base.OnPause();
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		/// <summary>
		/// Handles only TopicStreamNavigationParameters: a matching page selects its tab, and with
		/// no match, empty parameters select the first (home) tab. Any other case returns false.
		/// </summary>
		public bool HandleNavigation(Type viewModelType, object parameters = null, bool animated = true)
		{
			if (parameters is TopicStreamNavigationParameters)
			{
				IViewModel pageViewModel = ViewModel.GetPageForNavigation((TopicStreamNavigationParameters)parameters);
				if (pageViewModel != null)
				{
					int position = viewPagerAdapter.GetPagePosition(pageViewModel);
					// A position outside the current tabs, including a negative result from
					// GetPagePosition, falls through to return false.
					if (position >= 0 && position < tabLayout.TabCount)
					{
						tabLayout.GetTabAt(position).Select();
						return true;
					}
				}
				else if (((TopicStreamNavigationParameters)parameters).IsEmpty && tabLayout.TabCount > 0)
				{
					tabLayout.GetTabAt(0).Select();
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The home page and favorite pages are all CommunityCardsViewModel, so they share
		/// CommunityCardsFragment; any other page type throws ArgumentException.
		/// </summary>
		protected override BaseFragment GetFragment(int position)
		{
			IViewModel page = viewPagerAdapter.Pages[position];

			if (page is CommunityCardsViewModel)
			{
				return new CommunityCardsFragment();
			}
			else if (page is SearchCommunityCardsViewModel)
			{
				return new SearchCommunityCardsFragment();
			}
			else
			{
				throw new ArgumentException("CommunityHubFragment does not know how to handle view model of type " + page.GetType());
			}
		}

		protected override void OnMoreActionsButtonClick(object sender, EventArgs e)
		{
			// The popup is anchored on the base class's more-actions button and styled with the
			// global popup theme.
			var new_menu = new PopupMenu(new ContextThemeWrapper(Context, Resource.Style.GlobalPopupMenuTheme), moreActionsButton);
			new_menu.Inflate(Resource.Menu.global_more_actions_menu);
			new_menu.MenuItemClick += OnPopupMenuItemClick;
			new_menu.Show();
		}

		/// <summary>
		/// The two URL items differ only in path segment and title string, and the menu item's own
		/// title goes to the navigator as the Title property. new Uri throws UriFormatException if
		/// the URL is not absolute.
		/// </summary>
		private void OnPopupMenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
		{
			if (e.Item.ItemId == Resource.Id.global_action_see_all_topics)
			{
				var navigator = Locator.Instance.Resolve<INavigator>();
				navigator.NavigateTo(typeof(Shared.Core.ViewModels.Topics.TopicCardsViewModel));
			}
			else if (e.Item.ItemId == Resource.Id.global_action_see_all_communities)
			{
				IStrings strings = Locator.Instance.Resolve<IStrings>();
				string title = strings.GetString("communities_service_content_title");
				IUrls urls = Locator.Instance.Resolve<IUrls>();
				string url = urls.GetContributingUrl("_communities", title);
				Dictionary<string, string> additionalProperties = new Dictionary<string, string>
				{
					{"Title", e.Item.TitleFormatted.ToString()}
				};
				var navigator = Locator.Instance.Resolve<INavigator>();
				Uri navigateUri = new Uri(url);
				navigator.NavigateTo(navigateUri, additionalProperties, null, true, null);
			}
			else if (e.Item.ItemId == Resource.Id.global_action_see_all_collections)
			{
				IStrings strings = Locator.Instance.Resolve<IStrings>();
				string title = strings.GetString("communities_service_collection_title");
				IUrls urls = Locator.Instance.Resolve<IUrls>();
				string url = urls.GetContributingUrl("_communities/collections", title);
				Dictionary<string, string> additionalProperties = new Dictionary<string, string>
				{
					{"Title", e.Item.TitleFormatted.ToString()}
				};
				var navigator = Locator.Instance.Resolve<INavigator>();
				Uri navigateUri = new Uri(url);
				navigator.NavigateTo(navigateUri, additionalProperties, null, true, null);
			}
		}
	}
}
