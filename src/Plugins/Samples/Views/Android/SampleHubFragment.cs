/*
 * Android hub screen for Samples. It shows the hub view model's Pages as tabs, maps each page view
 * model to a fragment, and handles topic navigation by selecting the matching tab. It turns on
 * ShowMySamplesFirst so that My Samples can appear before the topic pages load. Its overflow menu
 * opens topic management or contribution pages.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Tabs;
using Plugins.Samples.ViewModels;
using Shared.Android.Views;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Topics;

namespace Plugins.Samples.Views.Android
{
    [Register("plugins.samples.views.android.SampleHubFragment")]
    public class SampleHubFragment : HubFragment<SampleHubViewModel>, INavigationHandler
    {
        private TabLayout tabLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Kept for navigation by tab position, and released in OnDestroyView.
            this.tabLayout = view.FindViewById<TabLayout>(Resource.Id.fragment_hub_tablayout);

            return view;
        }

        protected override void InitializeViewWithViewModel(Bundle savedInstanceState)
        {
            base.InitializeViewWithViewModel(savedInstanceState);
            // Set after base initialization; it makes the hub add My Samples as a lone first tab
            // before topic pages load.
            ViewModel.ShowMySamplesFirst = true;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            this.tabLayout.Dispose();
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
        /// Returns true only when it selects a tab: the tab of the page that matches the topic, or
        /// the first tab for empty parameters when no page matches.
        /// </summary>
        public bool HandleNavigation(System.Type viewModelType, object parameters = null, bool animated = true)
        {
            if (parameters is TopicStreamNavigationParameters param)
            {
                var page = this.ViewModel.GetPageForNavigation(param);

                if (page != null)
                {
                    var position = this.viewPagerAdapter.GetPagePosition(page);

                    // A position outside the tab range, including a negative result from
                    // GetPagePosition, leaves the navigation unhandled.
                    if (position >= 0 && position < this.tabLayout.TabCount)
                    {
                        this.tabLayout.GetTabAt(position).Select();
                        return true;
                    }
                }
                else if (param.IsEmpty && this.tabLayout.TabCount > 0)
                {
                    // Tab 0 holds My Samples, which SetPages and ToMySamplesLoaded keep first.
                    this.tabLayout.GetTabAt(0).Select();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// My Samples and the topic pages both get SampleCardsFragment; a page of any type other
        /// than these two throws.
        /// </summary>
        protected override BaseFragment GetFragment(int position)
        {
            var page = this.viewPagerAdapter.Pages[position];

            switch (page)
            {
                case SampleCardsViewModel _:
                {
                    return new SampleCardsFragment();
                }
                case SearchSampleCardsViewModel _:
                {
                    return new SearchSampleCardsFragment();
                }
                default:
                {
                    throw new System.ArgumentException($"{nameof(SampleHubFragment)} does not know how to handle view model of type {page.GetType()}");
                }
            }
        }

        protected override void OnMoreActionsButtonClick(object sender, System.EventArgs e)
        {
            // The themed wrapper styles the popup, which is anchored to the more-actions button.
            var menu = new PopupMenu(new ContextThemeWrapper(Context, Resource.Style.Light_RalnoTraActionBarMenu), this.moreActionsButton);
            menu.Inflate(Resource.Menu.actions_more_communities);
            menu.MenuItemClick += this.OnPopupMenuItemClick;
            menu.Show();
        }

        private void OnPopupMenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            if (e.Item.ItemId == Resource.Id.menu_AddTopics)
            {
                var navigator = Locator.Instance.Resolve<INavigator>();
                navigator.NavigateTo(typeof(TopicCardsViewModel));
            }
            else if (e.Item.ItemId == Resource.Id.menu_static_page_0) // Create Sample
            {
                // Builds a contributing URL for the samples path with the localized title; the
                // menu item's own title travels as the Title navigation parameter.
                var pageTitle = Locator.Instance.Resolve<IStrings>().GetString("samples_service_content_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_samples", pageTitle);
                var parameters = new Dictionary<string, string>()
                {
                    { "Title", e.Item.TitleFormatted.ToString() }
                };

                Locator.Instance.Resolve<INavigator>().NavigateTo(new System.Uri(url), parameters);
            }
            else if (e.Item.ItemId == Resource.Id.menu_static_page_1) // Create Collection
            {
                // Works like the sample case, but with the collections path and the collection
                // title string.
                var pageTitle = Locator.Instance.Resolve<IStrings>().GetString("samples_service_collection_title");
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl("_samples/collections", pageTitle);
                var parameters = new Dictionary<string, string>()
                {
                    { "Title", e.Item.TitleFormatted.ToString() }
                };

                Locator.Instance.Resolve<INavigator>().NavigateTo(new System.Uri(url), parameters);
            }
        }
    }
}
