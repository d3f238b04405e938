/*
 * Drives the Samples hub, whose tabs are a fixed My Samples page, one card page per favorite topic
 * tied to the samples service, and a trailing search page. An int state moved through
 * ViewModelStateMachine gates every load, so StartAsync, RefreshPages and HandleFavoritesChanged
 * start a page load only from an expected state. When loading fails they return to
 * InitializedMySamples. Loaded pages go into the observable Pages collection, and then
 * PropertyChanged and PagesUpdated tell the view to rebuild its tabs. Favorite changes that arrive
 * mid-load are remembered and replayed, and a market change can reset the hub to Uninitialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Collections;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.Models;
using Shared.Core.ViewModels;

namespace Plugins.Samples.ViewModels
{
    public class SampleHubViewModel : BaseViewModel, IHubViewModel, ICanHandleFavoritesChanged
    {
        /// <summary>
        /// Lifecycle of the hub, stored as an int in state so it can be passed by ref to
        /// ViewModelStateMachine and to Interlocked.Exchange.
        /// </summary>
        private enum SampleHubViewModelState
        {
            Uninitialized,
            InitializingMySamples,
            InitializedMySamples,
            /// <summary>
            /// A page load is running; SetPages ignores a result that arrives in any other state.
            /// </summary>
            PagesLoading,
            PagesLoaded,
            /// <summary>
            /// Transient: each path that enters this state moves on from it straight back to
            /// InitializedMySamples.
            /// </summary>
            PagesLoadingError
        }

        private readonly IStrings strings;
        private readonly IConfigurationManager configurationManager;
        private readonly INetworkManager networkManager;
        private readonly IFavoritesManager favoritesManager;
        /// <summary>
        /// The My Samples tab; SetPages keeps it at index 0 of Pages, and it is the fallback
        /// current page.
        /// </summary>
        private readonly SampleCardsViewModel mySamples;
        private int state;
        private IViewModel currentPage;
        /// <summary>
        /// Set when favorites change while My Samples is the visible tab; that refresh then waits
        /// until the user switches to another tab.
        /// </summary>
        private bool mySamplesRefreshNeeded;
        /// <summary>
        /// Set when a favorites change arrives during a load, so the running HandleFavoritesChanged
        /// call reloads once more after its own load.
        /// </summary>
        private bool shouldHandleFavoritesChanged;

        public string Title => this.strings.GetString("samples_service_name");
        public string Description => null;
        public bool ShowMySamplesFirst { get; set; }

        public ObservableCollectionWithRange<IViewModel> Pages { get; } = new ObservableCollectionWithRange<IViewModel>();
        public IViewModel CurrentPage
        {
            get => this.currentPage;
            set
            {
                if (this.currentPage != value)
                {
                    // A refresh deferred by HandleFavoritesChanged runs once the user moves to a
                    // page other than My Samples, so that tab is not reloaded while it is shown.
                    if (this.mySamplesRefreshNeeded && this.mySamples != null && value != this.mySamples)
                    {
                        this.RefreshMySamples();
                    }

                    this.currentPage = value;

                    // Deselect current pages
                    foreach (var page in this.Pages.OfType<ISelectableViewModel>().ToList())
                    {
                        // Every selectable page is cleared before the new one is marked, so no
                        // other page in Pages stays selected.
                        page.IsSelected = false;
                    }

                    // Select chosen page
                    if (this.currentPage is ISelectableViewModel selectablePage)
                    {
                        selectablePage.IsSelected = true;
                    }
                }
            }
        }
        /// <summary>
        /// When true, a MarketChanged favorites event resets the hub to Uninitialized; when false,
        /// that event is ignored.
        /// </summary>
        public bool ResetOnMarketChanged { get; set; } = true;

        public event EventHandler PagesUpdated;

        public SampleHubViewModel(IStrings strings,
                                 IConfigurationManager configurationManager,
                                 INetworkManager networkManager,
                                 IFavoritesManager favoritesManager,
                                 SampleCardsViewModel mySamplesViewModel)
        {
            this.strings = strings;
            this.configurationManager = configurationManager;
            this.networkManager = networkManager;
            this.favoritesManager = favoritesManager;

            this.state = (int)SampleHubViewModelState.Uninitialized;

            this.mySamples = mySamplesViewModel;
            this.mySamples.Title = this.strings.GetString("samples_service_home_tab");
            // Lets the My Samples page ask the hub to retry a page load; see RefreshPages.
            this.mySamples.RefreshPagesIfNeeded = this.RefreshPages;

            // Goes through the setter, so My Samples is marked selected if it is selectable; the
            // refresh flag is still false at this point.
            this.CurrentPage = this.mySamples;
        }

        /// <summary>
        /// Can be called repeatedly: the first call sets up My Samples and loads pages, and a later
        /// call retries a failed load from InitializedMySamples. A later call also re-announces
        /// pages that are already loaded. It does nothing while a load is running.
        /// </summary>
        public override async Task StartAsync()
        {
            // Ensure my samples is intialized
            if (ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.Uninitialized, (int)SampleHubViewModelState.InitializingMySamples))
            {
                // Drops any refresh deferred before a Reset, since the hub starts over from here.
                this.mySamplesRefreshNeeded = false;

                ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.InitializingMySamples, (int)SampleHubViewModelState.InitializedMySamples);
                // With ShowMySamplesFirst set, this adds My Samples as the only tab before the
                // topic pages arrive.
                this.ToMySamplesLoaded();
            }

            // Ensure update pages are initialized
            if (ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.InitializedMySamples, (int)SampleHubViewModelState.PagesLoading))
            {
                // Passing true recreates every topic page; ConfigureAwait(true) resumes on the
                // captured context, where Pages and its events are updated.
                if (await this.LoadPagesAsync(true).ConfigureAwait(true))
                {
                    ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoading, (int)SampleHubViewModelState.PagesLoaded);
                    this.ToPagesLoaded();
                }
                else
                {
                    ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoading, (int)SampleHubViewModelState.PagesLoadingError);
                    // Returns to InitializedMySamples so that a later StartAsync, RefreshPages or
                    // favorites change can try again.
                    ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoadingError, (int)SampleHubViewModelState.InitializedMySamples);
                }
            }
            else if (this.state == (int)SampleHubViewModelState.PagesLoaded)
            {
                // Pages are already loaded, so a repeated start only re-raises the update
                // notifications.
                this.ToPagesLoaded();
            }
        }

        /// <summary>
        /// Builds the list of topic pages plus the search page and hands it to SetPages, returning
        /// false on any exception instead of throwing. forceCreateNewPages decides whether existing
        /// SampleCardsViewModel pages are reused.
        /// </summary>
        private async Task<bool> LoadPagesAsync(bool forceCreateNewPages)
        {
            Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "RefreshPages: forceCreateNewPages:{0}", forceCreateNewPages);
            bool success = false;
            try
            {

                // Only favorite topics that list a service named exactly "samples" become pages;
                // the == true test skips topics whose Services is null.
                var sampleFavoriteTopics = this.favoritesManager.GetFavoriteTopics().Where(topic =>
                        topic.Services?.Any(service => service.Name == "samples") == true);

                List<IViewModel> topics;
                if (forceCreateNewPages)
                {
                    topics = sampleFavoriteTopics.Select((favoriteSampleTopic) =>
                    {
                        return this.CreateSampleCardsViewModel(favoriteSampleTopic);
                    }).ToList();
                }
                else
                {
                    // A lazy query over Pages; the loop below enumerates it before SetPages
                    // changes the collection.
                    var previousPages = this.Pages.OfType<SampleCardsViewModel>();
                    topics = new List<IViewModel>();
                    foreach (var topic in sampleFavoriteTopics)
                    {
                        // Reuses a page whose QueryPath matches the topic id, which keeps its
                        // loaded content; otherwise a new page is created.
                        var page = this.GetViewModelForFavoriteTopic(previousPages, topic);
                        topics.Add(page);
                    }
                }

                // add the Samples search page
                var searchViewModel = Locator.Instance.Resolve<SearchSampleCardsViewModel>();
                // The search page always goes last, after all the topic pages.
                topics.Add(searchViewModel);

                // update the pages in the mapping
                this.SetPages(topics);
                success = true;
            }
            catch(Exception e)
            {
                // The error is logged and swallowed, and the caller sees false.
                Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Error, e);
                var properties = new Dictionary<string, string>();
                properties.Add("pagecount", this.Pages.Count.ToString());
                
                // crash safety for missing pages
                if (this.Pages.Count == 0)
                {
                    // Leaves at least the My Samples tab, so the view still has a page after a
                    // failed first load.
                    this.Pages.Add(this.mySamples);
                    this.RaisePropertyChanged(nameof(this.Pages));
                    this.PagesUpdated?.Invoke(this, EventArgs.Empty);
                }                
            }

            return success;
        }

        /// <summary>
        /// Rebuilds Pages as My Samples followed by the given pages, but only while a load is in
        /// progress. A result that arrives after Reset, or in any other state, is dropped.
        /// </summary>
        private void SetPages(IList<IViewModel> pages)
        {
            if (this.state == (int)SampleHubViewModelState.PagesLoading)
            {
                // Puts My Samples at index 0 if it is missing or if another page is first.
                if (this.Pages.Count == 0 || this.Pages[0] != this.mySamples)
                {
                    this.Pages.Insert(0, this.mySamples);
                }

                if (this.Pages.Count > 1)
                {
                    // Passes Count - 1, the number of entries after My Samples, so the old topic
                    // and search pages are removed before the new list is appended.
                    this.Pages.RemoveRangeEnd(this.Pages.Count - 1);
                }

                this.Pages.AppendRange(pages);

                // Current page was deleted as result of favorites changes
                if (this.CurrentPage == null || !this.Pages.Contains(this.CurrentPage))
                {
                    // Uses the setter, so the selection flags follow the fallback to My Samples.
                    this.CurrentPage = this.mySamples;
                }

                Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "SetPages(Pages:{0})", this.Pages.Count);
            }
            else
            {
                // Received a list of pages after ViewModel was canceled. Ignore.
                var properties = new Dictionary<string, string>();
                properties.Add("pagecount", this.Pages.Count.ToString());
            }
        }

        /// <summary>
        /// Checks only SampleCardsViewModel pages, so the search page is never returned; null means
        /// no page matched the topic.
        /// </summary>
        public IViewModel GetPageForNavigation(TopicStreamNavigationParameters navigationParameters)
        {
            foreach (var page in this.Pages)
            {
                if (page is SampleCardsViewModel viewModel && viewModel.DoParametersMatch(navigationParameters.Topic))
                {
                    return page;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts a fresh page load only from InitializedMySamples, that is, before pages first
        /// load or after a failed load. The load is not awaited, and the method returns true in
        /// every case.
        /// </summary>
        public bool RefreshPages()
        {
            Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "RefreshPages()");

            // if we are in any other state we do not want to process the refresh request
            if (ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.InitializedMySamples, (int)SampleHubViewModelState.PagesLoading))
            {
                // The continuation runs on the synchronization context that is current at the
                // call, so the state and Pages updates happen there.
                this.LoadPagesAsync(true)
                    .ContinueWith(t =>
                    {
                        // A faulted or canceled task is handled the same way as a false result.
                        if (t.Status == TaskStatus.RanToCompletion && t.Result)
                        {
                            // We have just completed the initial load of the page header and now we go to the loaded state which will also refresh the content of the tabs
                            ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoading, (int)SampleHubViewModelState.PagesLoaded);
                            this.ToPagesLoaded();
                        }
                        else
                        {
                            ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoading, (int)SampleHubViewModelState.PagesLoadingError);
                            ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoadingError, (int)SampleHubViewModelState.InitializedMySamples);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext())
                    .LogAndContinueOnFaulted();
            }

            return true;
        }

        /// <summary>
        /// Reloads the topic pages, reusing existing ones, for any reason other than a market
        /// change, starting from InitializedMySamples or PagesLoaded. A change that arrives during
        /// a load is queued. A market change resets the hub when ResetOnMarketChanged allows it.
        /// </summary>
        public async Task HandleFavoritesChanged(FavoritesChangedEventArgs e, bool isActive)
        {
            Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "HandleFavoritesChanged(Reason:{0})", e.Reason);

            if (e.Reason != FavoritesChangedReason.MarketChanged)
            {
                if (ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.InitializedMySamples, (int)SampleHubViewModelState.PagesLoading)
                    || ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoaded, (int)SampleHubViewModelState.PagesLoading))
                {
                    // To prevent an additional refresh
                    this.shouldHandleFavoritesChanged = false;

                    // Refresh mySamples
                    if (!isActive || this.CurrentPage != this.mySamples)
                    {
                        // My Samples is refreshed now when the hub is inactive or another tab is
                        // shown; otherwise the refresh waits for the CurrentPage setter.
                        this.RefreshMySamples();
                    }
                    else
                    {
                        this.mySamplesRefreshNeeded = true;
                    }

                    // Refresh pages
                    bool success = await this.LoadPagesAsync(false).ConfigureAwait(true);
                    // The load passed false, so pages for topics that are still favorites keep
                    // their content.
                    if (success)
                    {
                        this.ToPagesLoaded();
                    }

                    // A failed load goes back to InitializedMySamples, so a later change, start or
                    // refresh retries it.
                    ViewModelStateMachine.GoToState(ref this.state, (int)SampleHubViewModelState.PagesLoading, success ? (int)SampleHubViewModelState.PagesLoaded : (int)SampleHubViewModelState.InitializedMySamples);

                    // Handle any favorites change that happened in the interim
                    if (this.shouldHandleFavoritesChanged)
                    {
                        // Cleared before the recursive call, which passes the first event's e and
                        // isActive but reloads from the favorites manager's current list.
                        this.shouldHandleFavoritesChanged = false;
                        await this.HandleFavoritesChanged(e, isActive).ConfigureAwait(true);
                    }
                }
                // Favorites changed while refreshing. Check again after refresh finished
                else if (this.state == (int)SampleHubViewModelState.PagesLoading)
                {
                    // Only recorded here; the running HandleFavoritesChanged call picks it up
                    // after its load finishes.
                    this.shouldHandleFavoritesChanged = true;
                }
            }
            else if (e.Reason == FavoritesChangedReason.MarketChanged && this.ResetOnMarketChanged)
            {
                // Back to Uninitialized, so the next StartAsync rebuilds My Samples and all the
                // pages.
                this.Reset();
            }
        }

        /// <summary>
        /// Clears the deferred flag and starts RefreshAsync(false) on the thread pool without
        /// awaiting it; faults are logged.
        /// </summary>
        private void RefreshMySamples()
        {
            Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "RefreshMySamples()");
            this.mySamplesRefreshNeeded = false;

            Task.Run(() =>
            {
                return this.mySamples.RefreshAsync(false);
            })
            .LogAndContinueOnFaulted();
        }

        /// <summary>
        /// Adds My Samples only when ShowMySamplesFirst is set and Pages is still empty, so the tab
        /// is never added twice here.
        /// </summary>
        private void ToMySamplesLoaded()
        {
            if (this.ShowMySamplesFirst)
            {
                // initialize initally visible (first) tab
                if (this.Pages.Count == 0)
                {
                    this.Pages.Add(this.mySamples);
                    this.RaisePropertyChanged(nameof(this.Pages));
                    this.PagesUpdated?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Tells the view to re-read Pages; called after each successful load and on repeated
        /// starts.
        /// </summary>
        private void ToPagesLoaded()
        {
            // Update dynamic pages
            this.RaisePropertyChanged(nameof(this.Pages));
            this.PagesUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tab title prefers ShortName and falls back to Name when ShortName is null.
        /// </summary>
        private IViewModel CreateSampleCardsViewModel(Topic topic)
        {
            var cardsArticlesViewModel = Locator.Instance.Resolve<SampleCardsViewModel>();
            cardsArticlesViewModel.Init(topic.Id);
            cardsArticlesViewModel.Title = topic.ShortName ?? topic.Name;
            return cardsArticlesViewModel;
        }

        private void Reset()
        {
            Logger.Instance.LogMessage(nameof(SampleHubViewModel), LoggingLevel.Verbose, "Reset: " + nameof(SampleHubViewModelState) + "." + nameof(SampleHubViewModelState.Uninitialized));
            // Overwrites state whatever it holds, even during a load, so SetPages then drops that
            // load's result unless a new load has begun.
            Interlocked.Exchange(ref this.state, (int)SampleHubViewModelState.Uninitialized);
        }

        private IViewModel GetViewModelForFavoriteTopic(IEnumerable<SampleCardsViewModel> previousTopics, FavoriteTopic favoriteTopic)
        {
            var pageForTopic = previousTopics.FirstOrDefault(i =>
            {
                // Case-insensitive, so a QueryPath of "Topic-1" matches the favorite id "topic-1";
                // pages whose QueryPath is null never match.
                return i.QueryPath != null && i.QueryPath.Equals(favoriteTopic.Id, StringComparison.OrdinalIgnoreCase);
            });

            return pageForTopic ?? this.CreateSampleCardsViewModel(favoriteTopic);
        }
    }
}
