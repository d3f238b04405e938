/*
 * Drives the communities hub: a tab list whose first entry is the fixed home page (myCommunities),
 * then one page per favorite topic linked to the communities service, then a search page. An int
 * state, moved only through ViewModelStateMachine transitions, gates StartAsync,
 * HandleFavoritesChanged and RefreshPages, so a page load starts only from
 * InitializedMyCommunities or PagesLoaded and PagesLoading marks the busy window. Loads hand their
 * list to SetPages, which accepts it only in PagesLoading, and then raise PagesUpdated. Home page
 * refreshes can be deferred until the user leaves that tab, through myCommunitiesRefreshNeeded and
 * the CurrentPage setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Collections;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Models;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Topics;

namespace Plugins.Communities.ViewModels
{
	public class CommunityHubViewModel : BaseViewModel, IHubViewModel, ICanBeBusy, ICanHandleFavoritesChanged
	{
		private readonly IStrings strings;
		private readonly IConfigurationManager configurationManager;
		private readonly INetworkManager networkManager;
		private readonly IFavoritesManager favoritesManager;

		/// <summary>
		/// Home page: put at index 0 by SetPages, and the fallback current page and fallback tab
		/// when loading fails.
		/// </summary>
		private readonly CommunityCardsViewModel myCommunities;

		/// <summary>
		/// Stored as an int rather than the enum so it can be passed by ref to
		/// ViewModelStateMachine and Interlocked.Exchange.
		/// </summary>
		private int state;

		private IViewModel currentPage;
		/// <summary>
		/// Set when favorites change while the home page is showing; the CurrentPage setter runs
		/// the refresh once another page becomes current.
		/// </summary>
		private bool myCommunitiesRefreshNeeded;
		/// <summary>
		/// Set when a favorites change arrives mid-load; only an in-progress HandleFavoritesChanged
		/// call consumes it, replaying the change after its own load.
		/// </summary>
		private bool shouldHandleFavoritesChanged;

		public ObservableCollectionWithRange<IViewModel> Pages { get; } = new ObservableCollectionWithRange<IViewModel>();
		/// <summary>
		/// When true, a MarketChanged favorites event resets the state machine instead of reloading
		/// pages.
		/// </summary>
		public bool ResetOnMarketChanged { get; set; } = true;

		public CommunityHubViewModel(IStrings strings, IConfigurationManager configurationManager, INetworkManager networkManager, IFavoritesManager favoritesManager, CommunityCardsViewModel myCommunitiesViewModel)
		{
			this.strings = strings;
			this.configurationManager = configurationManager;
			this.networkManager = networkManager;
			this.favoritesManager = favoritesManager;

			state = (int)CommunityHubViewModelState.Uninitialized;

			myCommunities = myCommunitiesViewModel;
			myCommunities.Title = this.strings.GetString("communities_service_home_tab");
			// Lets the home page ask the hub to rebuild its page list; see RefreshPages.
			myCommunities.RefreshPagesIfNeeded = RefreshPages;

			// Pages is still empty and no refresh is pending, so the setter only marks
			// myCommunities selected if it is selectable.
			CurrentPage = myCommunities;
		}

		// IHubViewModel

		public string Title => strings.GetString("communities_service_name");

		public string Description => null;

		/// <summary>
		/// Set by the Android hub fragment; when true, the first StartAsync shows the home page
		/// alone before favorite pages load.
		/// </summary>
		public bool ShowMyCommunitiesFirst { get; set; }

		public IViewModel CurrentPage
		{
			get => currentPage;
			set
			{
				if (currentPage != value)
				{
					// A deferred home page refresh runs as soon as any other page becomes current.
					if (myCommunitiesRefreshNeeded && myCommunities != null && value != myCommunities)
					{
						RefreshMyCommunities();
					}

					currentPage = value;

					// ToList snapshots the selectable pages before their flags change; clearing
					// them all leaves at most the new page selected.
					foreach (ISelectableViewModel selectable in Pages.OfType<ISelectableViewModel>().ToList())
					{
						selectable.IsSelected = false;
					}

					if (currentPage != null)
					{
						if (currentPage is ISelectableViewModel selectableViewModel)
						{
							selectableViewModel.IsSelected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Raised when the view should rebuild its tabs: after a successful load, when the home
		/// page is shown first, and when a failed load falls back to the home page.
		/// </summary>
		public event EventHandler PagesUpdated;

		// IViewModel

		public async override Task StartAsync()
		{
			// First start goes Uninitialized → InitializingMyCommunities →
			// InitializedMyCommunities at once, since the home page needs no loading here.
			if (ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.Uninitialized, (int)CommunityHubViewModelState.InitializingMyCommunities))
			{
				myCommunitiesRefreshNeeded = false;
				ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.InitializingMyCommunities, (int)CommunityHubViewModelState.InitializedMyCommunities);

				ToMyCommunitiesLoaded();
			}

			// Succeeds on first start, after Reset, or after a failed load returned the state to
			// InitializedMyCommunities; it fails while a load is running or done.
			if (ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.InitializedMyCommunities, (int)CommunityHubViewModelState.PagesLoading))
			{
				// true: every favorite page is created as a new view model, none reused.
				bool success = await LoadPagesAsync(true);
				if (success)
				{
					ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoading, (int)CommunityHubViewModelState.PagesLoaded);

					ToPagesLoaded();
				}
				else
				{
					// PagesLoadingError is passed straight back to InitializedMyCommunities, so a
					// later StartAsync or RefreshPages can retry.
					ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoading, (int)CommunityHubViewModelState.PagesLoadingError);
					ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoadingError, (int)CommunityHubViewModelState.InitializedMyCommunities);
				}
			}
			else if (state == (int)CommunityHubViewModelState.PagesLoaded)
			{
				ToPagesLoaded(); // Notification needed for Fragment's appearance animation
			}
		}

		// ICanHandleFavoritesChanged

		public async Task HandleFavoritesChanged(FavoritesChangedEventArgs e, bool isActive)
		{
			Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "HandleFavoritesChanged(Reason:{0})", e.Reason);

			// MarketChanged is handled in the else branch below; every other reason reloads the
			// favorite pages.
			if (e.Reason != FavoritesChangedReason.MarketChanged)
			{
				// Either resting state can start a reload; if a load is already running the
				// transition fails and the change is queued through the flag instead.
				if (ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.InitializedMyCommunities, (int)CommunityHubViewModelState.PagesLoading) || ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoaded, (int)CommunityHubViewModelState.PagesLoading))
				{
					shouldHandleFavoritesChanged = false;

					// An inactive hub or another visible tab refreshes the home page now; if the
					// user is viewing it, the refresh waits until they switch away.
					if (!isActive || CurrentPage != myCommunities)
					{
						RefreshMyCommunities();
					}
					else
					{
						myCommunitiesRefreshNeeded = true;
					}

					// false: existing favorite pages are reused by QueryPath, so data they have
					// already loaded survives.
					bool success = await LoadPagesAsync(false);
					if (success)
					{
						ToPagesLoaded();
					}

					// Failure returns to InitializedMyCommunities, leaving RefreshPages and later
					// favorites changes able to start a new load.
					ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoading, success ? (int)CommunityHubViewModelState.PagesLoaded : (int)CommunityHubViewModelState.InitializedMyCommunities);

					// A change that arrived during this load is replayed once with the same e and
					// isActive, as one more full pass.
					if (shouldHandleFavoritesChanged)
					{
						shouldHandleFavoritesChanged = false;

						await HandleFavoritesChanged(e, isActive);
						return;
					}
				}
				else if (state == (int)CommunityHubViewModelState.PagesLoading)
				{
					shouldHandleFavoritesChanged = true;
				}
			}
			else if (e.Reason == FavoritesChangedReason.MarketChanged && ResetOnMarketChanged)
			{
				Reset();
			}
		}

		/// <summary>
		/// Builds the favorite pages plus the search page and passes them to SetPages; returns true
		/// only if no exception was thrown. State must be PagesLoading, or SetPages leaves Pages
		/// unchanged.
		/// </summary>
		private async Task<bool> LoadPagesAsync(bool forceCreateNewPages)
		{
			Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "RefreshPages: forceCreateNewPages:{0}", forceCreateNewPages);

			bool success = false;
			try
			{
				// see if we have a favorite service that is ours
				IEnumerable<FavoriteTopic> favoriteCommunityTopics = favoritesManager.GetFavoriteTopics().Where(topic => topic.Services?.Any(service => service.Name == "communities") == true);

				// We need to keep the same TopicStreamViewModel instances alive between pivot state changes
				List<IViewModel> newPages;
				// The favorites filter above keeps topics whose Services contain an entry named
				// "communities"; a null Services list gives null, which is not == true, so that
				// topic is skipped.
				if (forceCreateNewPages)
				{
					// if we're forcing, it's because our data changed, and we want new pages
					newPages = favoriteCommunityTopics.Select(favoriteCommunityTopic => CreateTopicCommunityCardsViewModel(favoriteCommunityTopic)).ToList();
				}
				else
				{
					// if not, we want to keep our existing pages where possible since we might have loaded data for them (not all do)
					IEnumerable<CommunityCardsViewModel> previousPages = Pages.OfType<CommunityCardsViewModel>();
					// previousPages is a deferred query over Pages, enumerated inside this loop
					// before SetPages changes Pages; it also yields myCommunities, itself a
					// CommunityCardsViewModel.
					newPages = new List<IViewModel>();
					foreach (var favoriteCommunityTopic in favoriteCommunityTopics)
					{
						IViewModel model = GetViewModelForFavoriteTopic(previousPages, favoriteCommunityTopic);
						newPages.Add(model);
					}
				}

				// The search page always goes last, after all favorite pages.
				var searchCommunityHubsViewModel = Locator.Instance.Resolve<SearchCommunityCardsViewModel>();
				newPages.Add(searchCommunityHubsViewModel);

				SetPages(newPages);
				success = true;
			}
			catch (Exception e)
			{
				// Existing Pages are kept on failure; if there are none yet, the home page is
				// added so the hub is not left with zero tabs.
				Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Error, e);
				Dictionary<string, string> properties = new Dictionary<string, string>();
				properties.Add("pagecount", Pages.Count.ToString());

				if (Pages.Count == 0)
				{
					Pages.Add(myCommunities);
					RaisePropertyChanged(nameof(Pages));
					PagesUpdated?.Invoke(this, EventArgs.Empty);
				}
			}

			return success;
		}

		/// <summary>
		/// Rebuilds Pages as home page, new pages; for example two favorite topics give four
		/// entries: home, two topic pages, search.
		/// </summary>
		private void SetPages(IList<IViewModel> pages)
		{
			if (state == (int)CommunityHubViewModelState.PagesLoading)
			{
				// Puts the home page at index 0 before the tail is replaced.
				if (Pages.Count == 0 || Pages[0] != myCommunities)
				{
					Pages.Insert(0, myCommunities);
				}

				if (Pages.Count > 1)
				{
					Pages.RemoveRangeEnd(Pages.Count - 1, true);
				}

				Pages.AppendRange(pages);

				// If the selected favorite was removed, selection falls back to the home page.
				if (CurrentPage == null || !Pages.Contains(CurrentPage))
				{
					// in case the community it was selected was removed
					CurrentPage = myCommunities;
				}

				Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "SetPages(Pages:{0})", Pages.Count);
			}
			else
			{
				Dictionary<string, string> properties = new Dictionary<string, string>();
				properties.Add("pagecount", Pages.Count.ToString());
			}
		}

		/// <summary>
		/// Returns the first CommunityCardsViewModel in Pages, home page included, whose parameters
		/// match the topic, or null; the search page is not of that type, so it never matches.
		/// </summary>
		public IViewModel GetPageForNavigation(TopicStreamNavigationParameters navigationParameters)
		{
			foreach (IViewModel page in Pages)
			{
				if (page is CommunityCardsViewModel communityCardsViewModel && communityCardsViewModel.DoParametersMatch(navigationParameters.Topic))
				{
					return page;
				}
			}

			return null;
		}

		/// <summary>
		/// Wired to myCommunities.RefreshPagesIfNeeded. A full rebuild starts only from
		/// InitializedMyCommunities, and true is returned whether or not a load began.
		/// </summary>
		public bool RefreshPages()
		{
			Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "RefreshPages()");

			if (ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.InitializedMyCommunities, (int)CommunityHubViewModelState.PagesLoading))
			{
				// The continuation runs on the caller's synchronization context, so this must be
				// called on a thread that has one, typically the UI thread.
				LoadPagesAsync(true).ContinueWith(t =>
				{
					// A faulted or cancelled load is treated like a false result.
					if (t.Status == TaskStatus.RanToCompletion && t.Result)
					{
						ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoading, (int)CommunityHubViewModelState.PagesLoaded);

						ToPagesLoaded();
					}
					else
					{
						ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoading, (int)CommunityHubViewModelState.PagesLoadingError);
						ViewModelStateMachine.GoToState(ref state, (int)CommunityHubViewModelState.PagesLoadingError, (int)CommunityHubViewModelState.InitializedMyCommunities);
					}
				}, TaskScheduler.FromCurrentSynchronizationContext()).LogAndContinueOnFaulted();
			}

			return true;
		}

		/// <summary>
		/// Clears the deferred flag and refreshes the home page on the thread pool without waiting;
		/// faults are only logged.
		/// </summary>
		private void RefreshMyCommunities()
		{
			Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "RefreshMyCommunities()");

			myCommunitiesRefreshNeeded = false;
			
			Task.Run(() => myCommunities.RefreshAsync(false, true)).LogAndContinueOnFaulted();
		}

		private void ToMyCommunitiesLoaded()
		{
			// A non-empty Pages means a tab list already exists, so nothing is added.
			if (ShowMyCommunitiesFirst && Pages.Count == 0)
			{
				Pages.Add(myCommunities);
				RaisePropertyChanged(nameof(Pages));
				PagesUpdated?.Invoke(this, EventArgs.Empty);
			}
		}

		private void ToPagesLoaded()
		{
			RaisePropertyChanged(nameof(Pages));
			PagesUpdated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Resolves a new CommunityCardsViewModel from Locator, initialises it with the topic Id
		/// and titles it with ShortName, or Name when ShortName is null.
		/// </summary>
		private IViewModel CreateTopicCommunityCardsViewModel(Topic topic)
		{
			CommunityCardsViewModel communityTopicViewModel = Locator.Instance.Resolve<CommunityCardsViewModel>();
			communityTopicViewModel.Init(topic.Id);
			communityTopicViewModel.Title = topic.ShortName ?? topic.Name;

			return communityTopicViewModel;
		}

		private void Reset()
		{
			Logger.Instance.LogMessage(nameof(CommunityHubViewModel), LoggingLevel.Verbose, "Reset: CommunityHubViewModelState.Uninitialized");

			// Atomic write; the next StartAsync reruns the initial path and builds favorite pages
			// as new view models.
			Interlocked.Exchange(ref state, (int)CommunityHubViewModelState.Uninitialized);

			// leave the rest as-is, we're just resetting the state machine and waiting for another start call
		}

		private IViewModel GetViewModelForFavoriteTopic(IEnumerable<CommunityCardsViewModel> previousTopics, FavoriteTopic favoriteTopic)
		{
			// Ordinal, case-sensitive match of QueryPath against the topic Id; a null QueryPath
			// never matches, and a new page is created when nothing matches.
			IViewModel model = previousTopics.FirstOrDefault(i => i.QueryPath != null && i.QueryPath.Equals(favoriteTopic.Id, StringComparison.Ordinal));
			return model ?? CreateTopicCommunityCardsViewModel(favoriteTopic);
		}

		/// <summary>
		/// PagesLoadingError is a pass-through state: every transition into it is followed at once
		/// by a move to InitializedMyCommunities.
		/// </summary>
		private enum CommunityHubViewModelState
		{
			Uninitialized = 0,
			InitializingMyCommunities = 1,
			InitializedMyCommunities = 2,
			PagesLoading = 3,
			PagesLoaded = 4,
			PagesLoadingError = 5
		}
	}
}
