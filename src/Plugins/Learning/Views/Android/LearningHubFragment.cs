/*
 * Android hub screen for the learning section. It builds a fragment for each pager page from the
 * type of that page's view model and answers topic navigation requests by selecting the matching
 * tab. It also offers a menu that opens topics or contribution pages through services resolved
 * from the locator at click time. OnCreateView captures the tab layout that the navigation handler
 * depends on, and InitializeViewWithViewModel sets ShowMyLearningFirst on the view model after the
 * base initialization.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.Tabs;
using Plugins.Learning.ViewModels;
using Shared.Android.Views;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Topics;

namespace Plugins.Learning.Views.Android
{
    [Register("plugins.learning.views.android.LearningHubFragment")]
    public class LearningHubFragment : HubFragment<LearningHubViewModel>, INavigationHandler
    {
        /// <summary>
        /// Assigned in OnCreateView and disposed in OnDestroyView; HandleNavigation relies on it,
        /// so it is usable only between those two calls.
        /// </summary>
        private TabLayout tabLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            tabLayout = view.FindViewById<TabLayout>(Resource.Id.fragment_hub_tablayout);

            return view;
        }

        protected override void InitializeViewWithViewModel(Bundle savedInstanceState)
        {
            base.InitializeViewWithViewModel(savedInstanceState);
            ViewModel.ShowMyLearningFirst = true;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Releases the tab layout wrapper captured in OnCreateView once the base has torn the
            // view down.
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
        /// Returns true only when topic navigation parameters led to a tab being selected; any
        /// other parameters, or a page without a tab in range, give false.
        /// </summary>
        public bool HandleNavigation(Type viewModelType, object parameters = null, bool animated = true)
        {
            if (parameters is TopicStreamNavigationParameters topicParams)
            {
                // A null page means no page matches, and only then can empty parameters fall back
                // to the first tab.
                var page = ViewModel.GetPageForNavigation(topicParams);
                if (page != null)
                {
                    int position = viewPagerAdapter.GetPagePosition(page);
                    // Checks the tab index range: with 3 tabs, positions 0 to 2 are selected and
                    // position 3 falls through to false.
                    if (position >= 0 && position < tabLayout.TabCount)
                    {
                        tabLayout.GetTabAt(position).Select();
                        return true;
                    }
                }
                else if (topicParams.IsEmpty && tabLayout.TabCount > 0)
                {
                    // Special case where the user wants to view the whole topic stream.
                    tabLayout.GetTabAt(0).Select();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new fragment for the page at the given adapter position based on the runtime
        /// type of its view model; only the two learning card view model types are handled.
        /// </summary>
        protected override BaseFragment GetFragment(int position)
        {
            var pageViewModel = viewPagerAdapter.Pages[position];

            if (pageViewModel is LearningCardsViewModel learningCards)
            {
                return new LearningCardsFragment();
            }
            else if (pageViewModel is SearchLearningCardsViewModel searchCards)
            {
                return new SearchLearningCardsFragment();
            }

            // Any other page view model type is rejected with an ArgumentException that names the
            // type.
            throw new ArgumentException($"{nameof(LearningHubFragment)} does not know how to handle view model of type {pageViewModel.GetType()}");
        }

        protected override void OnMoreActionsButtonClick(object sender, EventArgs e)
        {
            // The popup is anchored to the more-actions button and styled through a
            // ContextThemeWrapper with the flat popup menu theme.
            var popupMenu = new global::Android.Widget.PopupMenu(new ContextThemeWrapper(Context, Resource.Style.Theme_PopupMenu_Flat), moreActionsButton);
            popupMenu.Inflate(Resource.Menu.menu_hub_more);
            // A new menu and handler are created on every click; menu item IDs that match none of
            // the three branches do nothing.
            popupMenu.MenuItemClick += OnPopupMenuItemClick;
            popupMenu.Show();
        }

        private void OnPopupMenuItemClick(object sender, global::Android.Widget.PopupMenu.MenuItemClickEventArgs e)
        {
            if (e.Item.ItemId == Resource.Id.menu_item_topics)
            {
                Locator.Instance.Resolve<INavigator>().NavigateTo(typeof(TopicCardsViewModel));
            }
            else if (e.Item.ItemId == Resource.Id.menu_item_content_submit)
            {
                // Builds a contributing URL from the path and a localized title, then opens it and
                // passes the menu item's displayed text as the Title property.
                var title = Locator.Instance.Resolve<IStrings>().GetString("learning_service_content_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_learning", title);

                var properties = new Dictionary<string, string>
                {
                    { "Title", e.Item.TitleFormatted.ToString() }
                };

                Locator.Instance.Resolve<INavigator>().NavigateTo(new Uri(url), properties);
            }
            else if (e.Item.ItemId == Resource.Id.menu_item_collection_submit)
            {
                // Same flow as content submission, but with the collections path and the
                // collection title string.
                var title = Locator.Instance.Resolve<IStrings>().GetString("learning_service_collection_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_learning/collections", title);

                var properties = new Dictionary<string, string>
                {
                    { "Title", e.Item.TitleFormatted.ToString() }
                };

                Locator.Instance.Resolve<INavigator>().NavigateTo(new Uri(url), properties);
            }
        }
    }
}
