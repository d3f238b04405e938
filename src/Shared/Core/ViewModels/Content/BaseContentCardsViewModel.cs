using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.ViewModels.Content
{
    /// <summary>
    /// A page of cards: it builds the page's streams and layout for the current layout style,
    /// loads the streams, lays the cards out, pages on request, and reports load errors with a
    /// retry. A search page without text shows its placeholder page instead.
    /// </summary>
    public abstract class BaseContentCardsViewModel : BaseViewModel, IViewModel, ISelectableViewModel
    {
        protected readonly IStrings strings;
        protected readonly IFeatureService featureService;
        protected readonly ICardLayoutStyleManager cardLayoutStyleManager;
        protected CardLayoutFactoryManager cardLayoutFactoryManager;

        private readonly ErrorContext errorContext = new ErrorContext();
        private bool started;
        private int generation;

        protected BaseContentCardsViewModel(IStrings strings, IFeatureService featureService, ICardLayoutStyleManager cardLayoutStyleManager, CardLayoutFactoryManager cardLayoutFactoryManager)
        {
            this.strings = strings;
            this.featureService = featureService;
            this.cardLayoutStyleManager = cardLayoutStyleManager;
            this.cardLayoutFactoryManager = cardLayoutFactoryManager;
            this.cardLayoutStyleManager.CardLayoutStyleChanged += OnCardLayoutStyleChanged;
        }

        /// <summary>
        /// Raised when the layout is replaced (a refresh) or, with the new cards, extended.
        /// </summary>
        public event EventHandler<IList<AbstractCard>> LayoutChanged;

        public virtual string Title { get; set; }

        public virtual string PageName => GetType().Name;

        public virtual bool IsSearch { get; set; }

        public string SearchText { get; set; }

        public string QueryPath { get; private set; }

        public string Url { get; set; }

        public bool IsSelected { get; set; }

        public Random Random { get; } = new Random();

        /// <summary>
        /// Set by a hub: reloads the hub's pages when they failed to load.
        /// </summary>
        public Func<bool> RefreshPagesIfNeeded { get; set; }

        public CardLayout Layout { get; private set; }

        public CardLayoutStyleInfo LayoutStyleInfo { get; private set; }

        public IErrorContext ErrorContext => errorContext;

        public void Init(string queryPath)
        {
            QueryPath = queryPath;
        }

        public bool DoParametersMatch(string topicId)
        {
            return QueryPath != null && string.Equals(QueryPath, topicId, StringComparison.Ordinal);
        }

        public abstract CardStreams CreateCardStreams(CardLayoutStyleInfo info);

        public abstract CardLayout CreateCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info);

        public virtual CardStreams CreatePlaceholderCardStreams(CardLayoutStyleInfo info) => new CardStreams();

        public virtual CardLayout CreatePlaceholderCardLayout(CardStreams layoutStreams, CardLayoutStyleInfo info) => new CardLayout(info.NumOfColumns);

        public override Task StartAsync()
        {
            if (started)
            {
                return Task.CompletedTask;
            }

            started = true;
            return RefreshAsync(true, false);
        }

        public Task SearchAsync(string searchText)
        {
            SearchText = searchText;
            started = true;
            return RefreshAsync(true, false);
        }

        public async Task RefreshAsync(bool showBusyIndicator, bool forceRefresh = false)
        {
            var current = ++generation;
            var info = cardLayoutStyleManager.CurrentStyleInfo;
            var placeholder = IsSearch && string.IsNullOrWhiteSpace(SearchText);
            var streams = placeholder ? CreatePlaceholderCardStreams(info) : CreateCardStreams(info);
            var layout = placeholder ? CreatePlaceholderCardLayout(streams, info) : CreateCardLayout(streams, info);

            errorContext.Reset();
            try
            {
                await Task.WhenAll(streams.All.Select(s => s.LoadCardsAsync(forceRefresh)));
                if (current == generation)
                {
                    var placed = layout.LayoutCards();
                    Layout = layout;
                    LayoutStyleInfo = info;
                    LayoutChanged?.Invoke(this, placed);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogMessage(PageName, LoggingLevel.Warning, e);
                errorContext.Report(new Error(e, () =>
                {
                    RefreshPagesIfNeeded?.Invoke();
                    _ = RefreshAsync(true, true);
                }));
            }
        }

        /// <summary>
        /// Loads the next page of the stream being laid out and places its cards.
        /// </summary>
        public async Task LoadNextPageAsync()
        {
            var layout = Layout;
            var stream = layout?.CurrentStream;
            if (stream == null || !stream.CanPageMoreCards())
            {
                return;
            }

            try
            {
                await stream.LoadCardsOfNextPageAsync();
                var added = layout.LayoutCards();
                if (layout == Layout && added.Count > 0)
                {
                    LayoutChanged?.Invoke(this, added);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogMessage(PageName, LoggingLevel.Warning, e);
                errorContext.Report(new Error(e, () => _ = LoadNextPageAsync()));
            }
        }

        private void OnCardLayoutStyleChanged(object sender, CardLayoutStyleInfo info)
        {
            if (started)
            {
                _ = RefreshAsync(false, false);
            }
        }
    }
}
