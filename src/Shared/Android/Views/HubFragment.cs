using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Tabs;
using Shared.Android.Infrastructure.Extensions;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.ViewModels;

namespace Shared.Android.Views
{
    /// <summary>
    /// A section's hub: a tab for each of the hub's pages over the page's fragment, and the
    /// more-actions button. Followed-topic changes reach a hub that handles them.
    /// </summary>
    public abstract class HubFragment<TViewModel> : BaseFragment where TViewModel : class, IHubViewModel
    {
        protected HubPagerAdapter viewPagerAdapter;
        protected ImageButton moreActionsButton;
        private TabLayout tabs;
        private IFavoritesManager favoritesManager;

        protected override int FragmentId => Resource.Layout.fragment_hub;

        protected HubFragment()
        {
            base.ViewModel = Locator.Instance.Resolve<TViewModel>();
        }

        public new TViewModel ViewModel => (TViewModel)base.ViewModel;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            favoritesManager = Locator.Instance.Resolve<IFavoritesManager>();
            favoritesManager.FavoritesChanged += OnFavoritesChanged;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            tabs = view.FindViewById<TabLayout>(Resource.Id.fragment_hub_tablayout);
            tabs.TabSelected += OnTabSelected;
            moreActionsButton = view.FindViewById<ImageButton>(Resource.Id.moreActionsButton);
            moreActionsButton.Click += OnMoreActionsButtonClick;
            viewPagerAdapter ??= new HubPagerAdapter(ViewModel.Pages, GetFragment);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitializeViewWithViewModel(savedInstanceState);
            ShowPages();
            ViewModel.StartAsync().LogAndContinueOnFaulted();
        }

        public override void OnDestroyView()
        {
            ViewModel.PagesUpdated -= OnPagesUpdated;
            tabs.TabSelected -= OnTabSelected;
            moreActionsButton.Click -= OnMoreActionsButtonClick;
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            if (favoritesManager != null)
            {
                favoritesManager.FavoritesChanged -= OnFavoritesChanged;
            }

            base.OnDestroy();
        }

        protected virtual void InitializeViewWithViewModel(Bundle savedInstanceState)
        {
            ViewModel.PagesUpdated += OnPagesUpdated;
        }

        protected abstract BaseFragment GetFragment(int position);

        protected abstract void OnMoreActionsButtonClick(object sender, EventArgs e);

        private void OnPagesUpdated(object sender, EventArgs e)
        {
            Activity.RunOnUiThreadIfNotDestroyed(ShowPages);
        }

        private void OnFavoritesChanged(object sender, FavoritesChangedEventArgs e)
        {
            if (ViewModel is ICanHandleFavoritesChanged hub)
            {
                hub.HandleFavoritesChanged(e, IsVisible).LogAndContinueOnFaulted();
            }
        }

        private void ShowPages()
        {
            if (View == null)
            {
                return;
            }

            var selected = Math.Max(0, viewPagerAdapter.GetPagePosition(ViewModel.CurrentPage));
            tabs.RemoveAllTabs();
            foreach (var page in viewPagerAdapter.Pages)
            {
                tabs.AddTab(tabs.NewTab().SetText(page.Title), tabs.TabCount == selected);
            }

            if (viewPagerAdapter.Pages.Count > 0)
            {
                ShowPage(selected);
            }
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            ViewModel.CurrentPage = viewPagerAdapter.Pages[e.Tab.Position];
            ShowPage(e.Tab.Position);
        }

        private void ShowPage(int position)
        {
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_hub_pager, viewPagerAdapter.GetFragmentAt(position)).Commit();
        }
    }

    /// <summary>
    /// The hub's pages and the fragment that shows each; a page keeps its fragment.
    /// </summary>
    public class HubPagerAdapter
    {
        private readonly Func<int, BaseFragment> createFragment;
        private readonly Dictionary<IViewModel, BaseFragment> fragments = new Dictionary<IViewModel, BaseFragment>();

        public HubPagerAdapter(IList<IViewModel> pages, Func<int, BaseFragment> createFragment)
        {
            Pages = pages;
            this.createFragment = createFragment;
        }

        public IList<IViewModel> Pages { get; }

        public int GetPagePosition(IViewModel page) => page == null ? -1 : Pages.IndexOf(page);

        public BaseFragment GetFragmentAt(int position)
        {
            var page = Pages[position];
            if (!fragments.TryGetValue(page, out var fragment))
            {
                fragment = createFragment(position);
                fragment.ViewModel = page;
                fragments[page] = fragment;
            }

            return fragment;
        }
    }
}
