/*
 * Drives the events hub, a list of pages in which the user's future and past events come first,
 * followed by one future-events page for each favorite topic tied to the events service and a
 * search page at the end. An int state moved through ViewModelStateMachine guards loading.
 * StartAsync and RefreshPages load pages from InitializedMyEvents, HandleFavoritesChanged reloads
 * from InitializedMyEvents or PagesLoaded, and a failed load returns to InitializedMyEvents so a
 * later call can retry. SetPages rewrites Pages only while the state is PagesLoading. A market
 * change resets the state to Uninitialized so the next StartAsync starts over.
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

namespace Plugins.Events.ViewModels
{
    public class EventHubViewModel : BaseViewModel, IHubViewModel, ICanHandleFavoritesChanged
    {
        /// <summary>
        /// Stored as an int in state. The normal path is Uninitialized, InitializingMyEvents,
        /// InitializedMyEvents, PagesLoading, then PagesLoaded, and PagesLoadingError is only a
        /// step back to InitializedMyEvents.
        /// </summary>
        private enum EventHubViewModelState
        {
            Uninitialized,
            InitializingMyEvents,
            InitializedMyEvents,
            PagesLoading,
            PagesLoaded,
            PagesLoadingError
        }

        readonly IStrings strings;
        readonly IConfigurationManager configurationManager;
        readonly INetworkManager networkManager;
        readonly IFavoritesManager favoritesManager;

        readonly FutureEventCardsViewModel myFutureEvents;
        readonly PastEventCardsViewModel myPastEvents;

        /// <summary>
        /// Holds the current EventHubViewModelState as an int, so that GoToState and
        /// Interlocked.Exchange can take it by ref.
        /// </summary>
        int state;

        IViewModel currentPage;
        /// <summary>
        /// Set when favorites change while a My Events page is shown; the CurrentPage setter then
        /// refreshes My Events on the next switch to another page.
        /// </summary>
        bool myEventsRefreshNeeded;
        /// <summary>
        /// Set when favorites change during a load; the running HandleFavoritesChanged call checks
        /// it after its own load and runs once more.
        /// </summary>
        bool shouldHandleFavoritesChanged;

        /// <summary>
        /// After SetPages, index 0 is myFutureEvents and index 1 is myPastEvents; the topic pages
        /// and then the search page follow them.
        /// </summary>
        public ObservableCollectionWithRange<IViewModel> Pages { get; } = new ObservableCollectionWithRange<IViewModel>();

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="EventHubViewModel"/> should watch for 
        /// <see cref="FavoritesChangedReason.MarketChanged"/> and reset its <see cref="state"/> if one is sent.
        /// </summary>
        public bool ResetOnMarketChanged { get; set; } = true;

        public event EventHandler PagesUpdated;

        public EventHubViewModel(IStrings strings,
                                 IConfigurationManager configurationManager,
                                 INetworkManager networkManager,
                                 IFavoritesManager favoritesManager,
                                 FutureEventCardsViewModel myEventsViewModel,
                                 PastEventCardsViewModel myPastEventsViewModel)
        {
            this.strings = strings;
            this.configurationManager = configurationManager;
            this.networkManager = networkManager;
            this.favoritesManager = favoritesManager;

            state = (int)EventHubViewModelState.Uninitialized;

            myFutureEvents = myEventsViewModel;
            myFutureEvents.Title = this.strings.GetString("events_service_home_tab");
            // Both My Events pages call back into RefreshPages through RefreshPagesIfNeeded.
            myFutureEvents.RefreshPagesIfNeeded = RefreshPages;

            myPastEvents = myPastEventsViewModel;
            myPastEvents.Title = this.strings.GetString("events_service_past_events_tab");
            myPastEvents.RefreshPagesIfNeeded = RefreshPages;

            // Pages is still empty here, so the setter finds nothing to deselect and only marks
            // myFutureEvents as selected if it is selectable.
            CurrentPage = myFutureEvents;
        }

        public string Title => strings.GetString("events_service_name");

        public string Description => null;

        public bool ShowMyEventsFirst { get; set; }

        public IViewModel CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                // Assigning the page that is already current does nothing, so selection and the
                // deferred refresh run only on a real change.
                if (currentPage != value)
                {
                    // A deferred My Events refresh runs only when the new page is neither My
                    // Events page, so those pages are not refreshed while visible.
                    if (myEventsRefreshNeeded
                        && myFutureEvents != null
                        && value != myFutureEvents
                        && myPastEvents != null
                        && value != myPastEvents)
                    {
                        RefreshMyEvents();
                    }

                    currentPage = value;

                    // The selectable pages are copied to a list, all are deselected, and then only
                    // the new page is selected.
                    var pages = Pages.OfType<ISelectableViewModel>().ToList();

                    foreach (var page in pages)
                    {
                        page.IsSelected = false;
                    }

                    if (currentPage is ISelectableViewModel selectablePage)
                    {
                        selectablePage.IsSelected = true;
                    }
                }
            }
        }

        public override async Task StartAsync()
        {
            // Runs once per reset: My Events is set up only on a move out of Uninitialized, and
            // the state passes through InitializingMyEvents to InitializedMyEvents.
            if (ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.Uninitialized, (int)EventHubViewModelState.InitializingMyEvents))
            {
                myEventsRefreshNeeded = false;

                ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.InitializingMyEvents, (int)EventHubViewModelState.InitializedMyEvents);

                // Shows the two My Events pages at once if ShowMyEventsFirst is set and Pages is
                // still empty.
                ToMyEventsLoaded();
            }

            // Reached either right after initialization or after an earlier failed load, since
            // both leave the state at InitializedMyEvents.
            if (ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.InitializedMyEvents, (int)EventHubViewModelState.PagesLoading))
            {
                // A forced load builds new topic pages instead of reusing existing ones.
                if (await LoadPagesAsync(forceCreateNewPages: true))
                {
                    ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoading, (int)EventHubViewModelState.PagesLoaded);

                    ToPagesLoaded();
                }
                else
                {
                    // A failure goes through PagesLoadingError back to InitializedMyEvents, so a
                    // later StartAsync, RefreshPages or favorites change can retry.
                    ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoading, (int)EventHubViewModelState.PagesLoadingError);
                    ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoadingError, (int)EventHubViewModelState.InitializedMyEvents);
                }
            }
            else if (state == (int)EventHubViewModelState.PagesLoaded)
            {
                // We've already loaded the pages so just raise the event and update the binding
                ToPagesLoaded();
            }
        }

        /// <summary>
        /// Builds the topic pages plus the search page and hands them to SetPages; it returns false
        /// only if something throws. With forceCreateNewPages false, an existing page is reused
        /// when its QueryPath equals the topic Id, so unchanged topics keep their page.
        /// </summary>
        async Task<bool> LoadPagesAsync(bool forceCreateNewPages)
        {
            Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, "RefreshPages: forceCreateNewPages:{0}", forceCreateNewPages);

            bool success = false;

            try
            {
                // Keeps only topics that have a service named "events"; a topic whose Services is
                // null is dropped by the ?? false.
                var favoriteEventTopics = 
                    favoritesManager.GetFavoriteTopics().Where(topic => topic.Services?.Any(service => service.Name == "events") ?? false);

                List<IViewModel> topicsCardsViewModels;

                if (forceCreateNewPages)
                {
                    topicsCardsViewModels = favoriteEventTopics.Select(favoriteEventTopic => CreateFutureEventCardsViewModel(favoriteEventTopic)).ToList();
                }
                else
                {
                    // This is a lazy query over Pages that is enumerated inside the loop below,
                    // before SetPages changes Pages.
                    var previousTopics = Pages.OfType<FutureEventCardsViewModel>();
                    topicsCardsViewModels = new List<IViewModel>();

                    foreach (var favoriteTopic in favoriteEventTopics)
                    {
                        var viewModel = GetViewModelForFavoriteTopic(previousTopics, favoriteTopic);
                        topicsCardsViewModels.Add(viewModel);
                    }
                }

                // A search page is resolved and appended last on every load.
                var searchCardsViewModel = Locator.Instance.Resolve<SearchEventCardsViewModel>();
                topicsCardsViewModels.Add(searchCardsViewModel);

                // Nothing is applied unless the state is PagesLoading.
                SetPages(topicsCardsViewModels);

                success = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Error, ex);

                // If the load fails while nothing is shown yet, it falls back to just the two My
                // Events pages and notifies listeners; success stays false.
                if (Pages.Count == 0)
                {
                    Pages.Add(myFutureEvents);
                    Pages.Add(myPastEvents);

                    RaisePropertyChanged(nameof(Pages));
                    PagesUpdated?.Invoke(this, EventArgs.Empty);
                }
            }

            return success;
        }

        /// <summary>
        /// Keeps the two My Events pages at the front and replaces every later entry with the given
        /// pages.
        /// </summary>
        void SetPages(IList<IViewModel> pages)
        {
            // Since loading the topics is async, this could get called when
            // the view model is in an Uninitialized state, resulting in the
            // MyEvents pages getting added twice, so we prevent that here
            if (state == (int)EventHubViewModelState.PagesLoading)
            {
                // Make sure we still have the "My Events" pages in place
                if (Pages.Count < 2 || Pages[0] != myFutureEvents || Pages[1] != myPastEvents)
                {
                    // Inserts both My Events pages at the front when either one is missing from
                    // its slot.
                    Pages.Insert(0, myFutureEvents);
                    Pages.Insert(1, myPastEvents);
                }

                // Remove any extraneous pages from the end
                if (Pages.Count > 2)
                {
                    // Example: with 6 pages, 4 is passed, which leaves the two My Events pages
                    // before the new ones are appended.
                    Pages.RemoveRangeEnd(Pages.Count - 2);
                }

                // Add the new pages
                Pages.AppendRange(pages);

                // If the current page is either uninitialized or not in pages then initialize to MyEvents
                if (CurrentPage == null || !Pages.Contains(CurrentPage))
                {
                    // If this reload dropped the current page, it falls back to the future My
                    // Events page, which also updates the selection.
                    CurrentPage = myFutureEvents;
                }

                Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, "SetPages(Pages:{0})", Pages.Count);
            }
        }

        /// <summary>
        /// Returns the first FutureEventCardsViewModel whose DoParametersMatch accepts the topic,
        /// or null if none does; myFutureEvents at index 0 is also a candidate.
        /// </summary>
        public IViewModel GetPageForNavigation(TopicStreamNavigationParameters navigationParameters)
        {
            foreach (var page in Pages)
            {
                if (page is FutureEventCardsViewModel topicCardsViewModel)
                {
                    if (topicCardsViewModel.DoParametersMatch(navigationParameters.Topic))
                    {
                        return page;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Callback for the My Events pages. It starts a forced reload only from
        /// InitializedMyEvents and does not wait for it, and it returns true whether or not a load
        /// started.
        /// </summary>
        public bool RefreshPages()
        {
            Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, "RefreshPages()");

            if (ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.InitializedMyEvents, (int)EventHubViewModelState.PagesLoading))
            {
                // The continuation runs on the synchronization context that is current at the
                // call, so Pages notifications and state moves happen there; a faulted task or a
                // false result takes the error path back to InitializedMyEvents.
                LoadPagesAsync(forceCreateNewPages: true)
                    .ContinueWith(t =>
                    {
                        if (t.Status == TaskStatus.RanToCompletion && t.Result)
                        {
                            ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoading, (int)EventHubViewModelState.PagesLoaded);

                            ToPagesLoaded();
                        }
                        else
                        {
                            ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoading, (int)EventHubViewModelState.PagesLoadingError);
                            ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoadingError, (int)EventHubViewModelState.InitializedMyEvents);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext())
                    .LogAndContinueOnFaulted();
            }

            return true;
        }

        /// <summary>
        /// A change arriving in InitializedMyEvents or PagesLoaded starts a reload that reuses
        /// existing topic pages, and a change arriving during PagesLoading only sets
        /// shouldHandleFavoritesChanged. In any other state a non-market change is dropped.
        /// </summary>
        public async Task HandleFavoritesChanged(FavoritesChangedEventArgs e, bool isActive)
        {
            Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, "HandleFavoritesChanged(Reason:{0})", e.Reason);

            if (e.Reason != FavoritesChangedReason.MarketChanged)
            {
                if (ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.InitializedMyEvents, (int)EventHubViewModelState.PagesLoading)
                    || ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoaded, (int)EventHubViewModelState.PagesLoading))
                {
                    // Reset the handleFavoritesChanged flag
                    shouldHandleFavoritesChanged = false;

                    // Only refresh my events right away if they are not currently shown
                    if (!isActive || (CurrentPage != myFutureEvents && CurrentPage != myPastEvents))
                    {
                        RefreshMyEvents();
                    }
                    else
                    {
                        // The refresh is deferred so the visible My Events page is not refreshed
                        // under the user; the CurrentPage setter runs it on the next switch away.
                        myEventsRefreshNeeded = true;
                    }

                    // Runs while the state is PagesLoading, which SetPages requires.
                    bool success = await LoadPagesAsync(forceCreateNewPages: false);
                    if (success)
                    {
                        ToPagesLoaded();
                    }

                    // Example: a failed load leaves the state at InitializedMyEvents, so the next
                    // favorites change or RefreshPages can retry.
                    ViewModelStateMachine.GoToState(ref state, (int)EventHubViewModelState.PagesLoading, success ? (int)EventHubViewModelState.PagesLoaded : (int)EventHubViewModelState.InitializedMyEvents);

                    // If the updated flag was set, re-call HandleNewFavorites
                    if (shouldHandleFavoritesChanged)
                    {
                        // Reset the flag
                        shouldHandleFavoritesChanged = false;

                        // Reruns with the same event arguments and isActive; LoadPagesAsync reads
                        // the favorites again from favoritesManager.
                        await HandleFavoritesChanged(e, isActive);
                    }
                }
                else if (state == (int)EventHubViewModelState.PagesLoading)
                {
                    shouldHandleFavoritesChanged = true;
                }
            }
            else if (e.Reason == FavoritesChangedReason.MarketChanged && ResetOnMarketChanged)
            {
                // Only the state is reset; Pages and CurrentPage stay as they are until the next
                // StartAsync reloads.
                Reset();
            }
        }

        /// <summary>
        /// Clears the deferred flag and starts forced refreshes of both My Events pages on the
        /// thread pool without awaiting them.
        /// </summary>
        void RefreshMyEvents()
        {
            Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, "RefreshMyEvents()");

            myEventsRefreshNeeded = false;

            Task.Run(() => myFutureEvents.RefreshAsync(showBusyIndicator: false, forceRefresh: true)).LogAndContinueOnFaulted();
            Task.Run(() => myPastEvents.RefreshAsync(showBusyIndicator: false, forceRefresh: true)).LogAndContinueOnFaulted();
        }

        /// <summary>
        /// Acts only when ShowMyEventsFirst is set and Pages is empty, so repeated starts do not
        /// add the pages twice.
        /// </summary>
        void ToMyEventsLoaded()
        {
            if (ShowMyEventsFirst)
            {
                // The first time this is called, show my topics first while we load our favorites topic pages
                if (Pages.Count == 0)
                {
                    Pages.Add(myFutureEvents);
                    Pages.Add(myPastEvents);

                    RaisePropertyChanged(nameof(Pages));
                    PagesUpdated?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        void ToPagesLoaded()
        {
            RaisePropertyChanged(nameof(Pages));
            PagesUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resolves a FutureEventCardsViewModel, initializes it with the topic Id and titles it
        /// with ShortName, or with Name when ShortName is null.
        /// </summary>
        IViewModel CreateFutureEventCardsViewModel(Topic topic)
        {
            var eventCardsViewModel = Locator.Instance.Resolve<FutureEventCardsViewModel>();
            eventCardsViewModel.Init(topic.Id);
            eventCardsViewModel.Title = topic.ShortName ?? topic.Name;

            return eventCardsViewModel;
        }

        void Reset()
        {
            Logger.Instance.LogMessage(nameof(EventHubViewModel), LoggingLevel.Verbose, $"Reset: {nameof(EventHubViewModelState)}.{nameof(EventHubViewModelState.Uninitialized)}");

            // An unconditional atomic write, unlike the guarded transitions, so it takes effect
            // from any state, including PagesLoading.
            Interlocked.Exchange(ref state, (int)EventHubViewModelState.Uninitialized);
        }

        /// <summary>
        /// Matches QueryPath against favoriteTopic.Id with an ordinal comparison; a page with a
        /// null QueryPath never matches, and a miss creates a new page.
        /// </summary>
        IViewModel GetViewModelForFavoriteTopic(IEnumerable<FutureEventCardsViewModel> previousTopics, FavoriteTopic favoriteTopic)
        {
            var result = previousTopics.FirstOrDefault(i => i.QueryPath != null && i.QueryPath.Equals(favoriteTopic.Id, StringComparison.Ordinal));

            return result ?? CreateFutureEventCardsViewModel(favoriteTopic);
        }
    }
}
