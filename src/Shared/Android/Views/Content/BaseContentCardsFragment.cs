using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Shared.Android.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.ViewModels.Content;

namespace Shared.Android.Views.Content
{
    /// <summary>
    /// A page of cards: the cards in a RecyclerView placed on the card grid, the next page on
    /// scrolling to the end, a tap opening the card's content, the error panel over the list for
    /// load errors, and a search bar on search pages.
    /// </summary>
    public abstract class BaseContentCardsFragment<TViewModel> : BaseFragment where TViewModel : BaseContentCardsViewModel
    {
        private RecyclerView recyclerView;
        private ContentCardsAdapter adapter;
        private ErrorView errorView;
        private EditText searchText;

        protected override int FragmentId => Resource.Layout.fragment_cards;

        public new TViewModel ViewModel => (TViewModel)base.ViewModel;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            BindFragment(savedInstanceState);
            ViewModel.StartAsync().LogAndContinueOnFaulted();
        }

        public override void OnDestroyView()
        {
            ViewModel.LayoutChanged -= OnLayoutChanged;
            errorView.Dispose();
            if (searchText != null)
            {
                searchText.EditorAction -= OnSearchEditorAction;
                searchText.TextChanged -= OnSearchTextChanged;
            }

            base.OnDestroyView();
        }

        protected virtual void BindFragment(Bundle savedInstanceState)
        {
            recyclerView = View.FindViewById<RecyclerView>(Resource.Id.cards_recycler);
            recyclerView.SetLayoutManager(new CardGridLayoutManager());
            adapter = new ContentCardsAdapter();
            recyclerView.SetAdapter(adapter);
            recyclerView.AddOnScrollListener(new PagingScrollListener(ViewModel));
            errorView = new ErrorView((ViewGroup)View, ViewModel.ErrorContext);
            ViewModel.LayoutChanged += OnLayoutChanged;
            if (ViewModel.Layout != null)
            {
                adapter.SetLayout(ViewModel.Layout, ViewModel.LayoutStyleInfo);
            }
        }

        protected void EnableSearchBar()
        {
            searchText = View.FindViewById<EditText>(Resource.Id.search_text);
            searchText.Visibility = ViewStates.Visible;
            searchText.Text = ViewModel.SearchText;
            searchText.EditorAction += OnSearchEditorAction;
            searchText.TextChanged += OnSearchTextChanged;
        }

        private void OnSearchEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Search)
            {
                ViewModel.SearchAsync(searchText.Text).LogAndContinueOnFaulted();
                e.Handled = true;
            }
        }

        private void OnSearchTextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Text) && !string.IsNullOrWhiteSpace(ViewModel.SearchText))
            {
                ViewModel.SearchAsync(null).LogAndContinueOnFaulted();
            }
        }

        private void OnLayoutChanged(object sender, IList<AbstractCard> cards)
        {
            Activity.RunOnUiThreadIfNotDestroyed(() => adapter.SetLayout(ViewModel.Layout, ViewModel.LayoutStyleInfo));
        }

        private class PagingScrollListener : RecyclerView.OnScrollListener
        {
            private readonly BaseContentCardsViewModel viewModel;

            public PagingScrollListener(BaseContentCardsViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                if (dy > 0 && !recyclerView.CanScrollVertically(1))
                {
                    viewModel.LoadNextPageAsync().LogAndContinueOnFaulted();
                }
            }
        }
    }

    /// <summary>
    /// A view for each card of a card layout.
    /// </summary>
    public class ContentCardsAdapter : RecyclerView.Adapter
    {
        public CardLayout Layout { get; private set; }

        public CardLayoutStyleInfo LayoutStyleInfo { get; private set; }

        public override int ItemCount => Layout?.NumCards ?? 0;

        public void SetLayout(CardLayout layout, CardLayoutStyleInfo info)
        {
            Layout = layout;
            LayoutStyleInfo = info;
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new CardViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_content_card, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var card = (IContentCardViewModel)Layout.GetCardAt(position).Card;
            var view = holder.ItemView;
            var featured = view.FindViewById<TextView>(Resource.Id.card_featured);
            featured.Text = card.FeaturedMessage;
            featured.Visibility = card.CardType == ContentCardType.FeaturedContent ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById<TextView>(Resource.Id.card_title).Text = card.Content.Title;
            view.FindViewById<TextView>(Resource.Id.card_description).Text = card.Content.Description;
            view.FindViewById<TextView>(Resource.Id.card_info).Text = card.Content.SubInfo;
            var highlight = (card as ContentCardViewModel)?.Highlight;
            var highlightView = view.FindViewById<TextView>(Resource.Id.card_highlight);
            highlightView.Text = highlight?.Text;
            highlightView.Visibility = card.ShouldShowHighlight && highlight != null ? ViewStates.Visible : ViewStates.Gone;
            view.Click += (sender, e) => card.Open();
        }

        private class CardViewHolder : RecyclerView.ViewHolder
        {
            public CardViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }

    /// <summary>
    /// Places each card view in the cells of the card grid.
    /// </summary>
    public class CardGridLayoutManager : RecyclerView.LayoutManager
    {
        private const int BaseMarginDp = 8;
        private const int MinColumnWidthDp = 80;

        public override void OnLayoutChildren(RecyclerView recyclerView)
        {
            var adapter = (ContentCardsAdapter)recyclerView.GetAdapter();
            if (adapter.Layout == null)
            {
                return;
            }

            var metrics = recyclerView.Context.Resources.DisplayMetrics;
            var density = metrics.Density;
            var lookup = new AbstractCardLookup
            {
                Layout = adapter.Layout,
                LayoutStyleInfo = adapter.LayoutStyleInfo,
                BaseMarginPx = (int)(BaseMarginDp * density),
            };
            var state = new CardGridLayoutState();
            state.InitializeLayoutState(lookup, metrics.WidthPixels, metrics.HeightPixels, (int)(metrics.WidthPixels / density), (int)(metrics.HeightPixels / density), (int)(MinColumnWidthDp * density));
            for (var position = 0; position < recyclerView.ChildCount; position++)
            {
                var (x, y, width, height) = state.GetCellBoundsPx(lookup, position);
                recyclerView.GetChildAt(position).Layout(x, y, x + width, y + height);
            }
        }
    }
}
