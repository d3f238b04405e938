using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Collections;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Models;
using Shared.Core.ViewModels;

namespace Plugins.Learning.ViewModels
{
    /// <summary>
    /// The learning hub: the learning feed first, then a page for each followed topic that the
    /// learning service carries, then search. Loads move the state with compare-and-swap steps,
    /// so only one runs at a time; a favorites change during a load is handled after it.
    /// </summary>
    public class LearningHubViewModel : BaseViewModel, IHubViewModel, ICanHandleFavoritesChanged
    {
        private const string ServiceName = "learning";

        private readonly IStrings strings;
        private readonly IFavoritesManager favoritesManager;
        private readonly LearningCardsViewModel myLearning;

        private int state = (int)State.Uninitialized;
        private IViewModel currentPage;
        private bool myLearningRefreshNeeded;
        private bool shouldHandleFavoritesChanged;

        public LearningHubViewModel(IStrings strings, IFavoritesManager favoritesManager, LearningCardsViewModel myLearningViewModel)
        {
            this.strings = strings;
            this.favoritesManager = favoritesManager;
            myLearning = myLearningViewModel;
            myLearning.Title = strings.GetString("learning_service_home_tab");
            myLearning.RefreshPagesIfNeeded = RefreshPages;
            CurrentPage = myLearning;
        }

        private enum State
        {
            Uninitialized,
            PagesLoading,
            PagesLoaded,
            PagesNotLoaded
        }

        public event EventHandler PagesUpdated;

        public ObservableCollectionWithRange<IViewModel> Pages { get; } = new ObservableCollectionWithRange<IViewModel>();

        public string Title => strings.GetString("learning_service_name");

        public bool ShowMyLearningFirst { get; set; }

        public bool ResetOnMarketChanged { get; set; } = true;

        public IViewModel CurrentPage
        {
            get => currentPage;
            set
            {
                if (currentPage == value)
                {
                    return;
                }

                if (myLearningRefreshNeeded && value != myLearning)
                {
                    RefreshMyLearning();
                }

                currentPage = value;
                foreach (var page in Pages.OfType<ISelectableViewModel>().ToList())
                {
                    page.IsSelected = page == currentPage;
                }
            }
        }

        public override async Task StartAsync()
        {
            if (ViewModelStateMachine.GoToState(ref state, (int)State.Uninitialized, (int)State.PagesLoading))
            {
                myLearningRefreshNeeded = false;
                if (ShowMyLearningFirst && Pages.Count == 0)
                {
                    Pages.Add(myLearning);
                    NotifyPages();
                }

                await LoadAsync(forceCreateNewPages: true);
            }
            else if (state == (int)State.PagesLoaded)
            {
                NotifyPages();
            }
        }

        public async Task HandleFavoritesChanged(FavoritesChangedEventArgs e, bool isActive)
        {
            if (e.Reason == FavoritesChangedReason.MarketChanged)
            {
                if (ResetOnMarketChanged)
                {
                    Interlocked.Exchange(ref state, (int)State.Uninitialized);
                }

                return;
            }

            if (!ViewModelStateMachine.GoToState(ref state, (int)State.PagesLoaded, (int)State.PagesLoading)
                && !ViewModelStateMachine.GoToState(ref state, (int)State.PagesNotLoaded, (int)State.PagesLoading))
            {
                shouldHandleFavoritesChanged = state == (int)State.PagesLoading;
                return;
            }

            shouldHandleFavoritesChanged = false;
            if (!isActive || CurrentPage != myLearning)
            {
                RefreshMyLearning();
            }
            else
            {
                myLearningRefreshNeeded = true;
            }

            await LoadAsync(forceCreateNewPages: false);
            if (shouldHandleFavoritesChanged)
            {
                await HandleFavoritesChanged(e, isActive);
            }
        }

        public IViewModel GetPageForNavigation(TopicStreamNavigationParameters navigationParameters)
        {
            return Pages.OfType<LearningCardsViewModel>().FirstOrDefault(page => page.DoParametersMatch(navigationParameters.Topic));
        }

        /// <summary>
        /// Loads the pages again when they failed to load.
        /// </summary>
        public bool RefreshPages()
        {
            if (ViewModelStateMachine.GoToState(ref state, (int)State.PagesNotLoaded, (int)State.PagesLoading))
            {
                LoadAsync(forceCreateNewPages: true).LogAndContinueOnFaulted();
            }

            return true;
        }

        private async Task LoadAsync(bool forceCreateNewPages)
        {
            var loaded = false;
            try
            {
                var previous = Pages.OfType<LearningCardsViewModel>().Where(p => p != myLearning).ToList();
                var pages = favoritesManager.GetFavoriteTopics()
                    .Where(topic => topic.Services?.Any(service => service.Name == ServiceName) == true)
                    .Select(topic => (IViewModel)(forceCreateNewPages ? null : previous.FirstOrDefault(p => p.DoParametersMatch(topic.Id))) ?? CreateTopicPage(topic))
                    .ToList();
                pages.Add(Locator.Instance.Resolve<SearchLearningCardsViewModel>());

                Pages.RemoveRangeEnd(Pages.Count, false);
                Pages.Add(myLearning);
                Pages.AppendRange(pages);
                if (CurrentPage == null || !Pages.Contains(CurrentPage))
                {
                    CurrentPage = myLearning;
                }

                loaded = true;
            }
            catch (Exception e)
            {
                Logger.Instance.LogMessage(nameof(LearningHubViewModel), LoggingLevel.Error, e);
                if (Pages.Count == 0)
                {
                    Pages.Add(myLearning);
                }
            }

            Interlocked.Exchange(ref state, (int)(loaded ? State.PagesLoaded : State.PagesNotLoaded));
            NotifyPages();
        }

        private LearningCardsViewModel CreateTopicPage(Topic topic)
        {
            var page = Locator.Instance.Resolve<LearningCardsViewModel>();
            page.Init(topic.Id);
            page.Title = topic.ShortName ?? topic.Name;
            return page;
        }

        private void RefreshMyLearning()
        {
            myLearningRefreshNeeded = false;
            Task.Run(() => myLearning.RefreshAsync(false, true)).LogAndContinueOnFaulted();
        }

        private void NotifyPages()
        {
            RaisePropertyChanged(nameof(Pages));
            PagesUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
