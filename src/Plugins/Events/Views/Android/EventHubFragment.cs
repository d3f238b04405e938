/*
 * Android host for the events hub, showing tabs over the EventHubViewModel pages and choosing one
 * fragment type for each page view model. It asks the view model to put the My Events pages first,
 * answers topic navigation by selecting the matching tab, and offers a menu that leads to the
 * topics list or to contribution pages.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Runtime;
using Android.Widget;

using Google.Android.Material.Tabs;

using Shared.Android.Views;

using Shared.Core.ViewModels;

using Plugins.Events.ViewModels;

using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Topics;

namespace Plugins.Events.Views.Android
{
    [Register("plugins.events.views.android.EventHubFragment")]
    public class EventHubFragment : HubFragment<EventHubViewModel>, INavigationHandler
    {
        TabLayout tabLayout;

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Kept for HandleNavigation, which selects tabs by position, and disposed in
            // OnDestroyView.
            tabLayout = view.FindViewById<TabLayout>(Resource.Id.fragment_hub_tablayout);

            return view;
        }

        protected override void InitializeViewWithViewModel(Bundle savedInstanceState)
        {
            base.InitializeViewWithViewModel(savedInstanceState);

            // Set after base initialization, so that ToMyEventsLoaded in the view model adds the
            // two My Events pages while the topic pages are still loading.
            ViewModel.ShowMyEventsFirst = true;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Runs after the base teardown and releases the managed wrapper around the Java tab
            // layout.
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
        /// Returns true only when it selected a tab. A matching topic page is selected only if its
        /// adapter position falls inside the tab count; when nothing matches, empty parameters
        /// select the first tab. Any other parameters return false.
        /// </summary>
        public bool HandleNavigation(Type viewModelType, object parameters = null, bool animated = true)
        {
            if (parameters is TopicStreamNavigationParameters navigationParameters)
            {
                var page = ViewModel.GetPageForNavigation(navigationParameters);

                if (page != null)
                {
                    // The range check below rejects a position that is negative or past the last
                    // tab.
                    var pageIndex = viewPagerAdapter.GetPagePosition(page);

                    if (pageIndex >= 0 && pageIndex < tabLayout.TabCount)
                    {
                        tabLayout.GetTabAt(pageIndex).Select();

                        return true;
                    }
                }
                else if (navigationParameters.IsEmpty && tabLayout.TabCount > 0)
                {
                    tabLayout.GetTabAt(0).Select();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new fragment on each call, chosen by the type of the page at that position; a
        /// page of any other type throws ArgumentException.
        /// </summary>
        protected override BaseFragment GetFragment(int position)
        {
            IViewModel page = viewPagerAdapter.Pages[position];

            switch (page)
            {
                case FutureEventCardsViewModel futureEventCardsViewModel:
                    return new FutureEventCardsFragment();
                case PastEventCardsViewModel pastEventCardsViewModel:
                    return new PastEventCardsFragment();
                case SearchEventCardsViewModel searchEventCardsViewModel:
                    return new SearchEventCardsFragment();
                default:
                    var ex = new ArgumentException($"EventHubFragment does not know how to handle view model of type {page.GetType()}");

                    throw ex;
            }
        }

        protected override void OnMoreActionsButtonClick(object sender, EventArgs e)
        {
            // Anchored to moreActionsButton and themed with the PopupMenu style; each click builds
            // a new menu and attaches a new handler.
            var popup = new PopupMenu(new ContextThemeWrapper(Context, Resource.Style.PopupMenu), moreActionsButton);
            popup.Inflate(Resource.Menu.menu_event_hub);

            popup.MenuItemClick += OnPopupMenuItemClick;

            popup.Show();
        }

        #region Private Methods

        /// <summary>
        /// The topics item opens the topics list. The two contribute items build a contributing URL
        /// from a section path and a localized item name, and pass the menu item's title as the
        /// Title parameter of the navigation.
        /// </summary>
        void OnPopupMenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            var navigator = Locator.Instance.Resolve<INavigator>();

            if (e.Item.ItemId == Resource.Id.topics)
            {
                navigator.NavigateTo(typeof(TopicCardsViewModel));
            }
            else if (e.Item.ItemId == Resource.Id.contribute)
            {
                var itemName = Locator.Instance.Resolve<IStrings>().GetString("events_service_content_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_events", itemName);

                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Title", e.Item.TitleFormatted.ToString()}
                };

                navigator.NavigateTo(new Uri(url), parameters);
            }
            else if (e.Item.ItemId == Resource.Id.contribute_collection)
            {
                var itemName = Locator.Instance.Resolve<IStrings>().GetString("events_service_collection_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_events/collections", itemName);

                var parameters = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Title", e.Item.TitleFormatted.ToString()}
                };

                navigator.NavigateTo(new Uri(url), parameters);
            }
        }

        #endregion
    }
}
