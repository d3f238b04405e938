using System;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Communities.ViewModels;
using Plugins.Events.ViewModels;
using Plugins.Samples.ViewModels;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.ViewModels;
using Shared.Core.ViewModels.Content;
using Xunit;

namespace App.Tests
{
    public class ViewModelTests
    {
        private readonly IFavoritesManager favorites;

        public ViewModelTests()
        {
            TestEnvironment.UseCore();
            favorites = Locator.Instance.Resolve<IFavoritesManager>();
            foreach (var topic in favorites.GetFavoriteTopics().ToList())
            {
                favorites.Unfollow(topic.Id);
            }
        }

        private async Task Follow(params string[] ids)
        {
            var topics = await Locator.Instance.Resolve<ITopicsManager>().GetTopicsAsync();
            foreach (var id in ids)
            {
                favorites.Follow(topics.Single(t => t.Id == id));
            }
        }

        private static string[] Pages(IHubViewModel hub)
        {
            return hub.Pages.Select(p => p is BaseContentCardsViewModel cards ? (cards.IsSearch ? "search" : cards.QueryPath ?? p.GetType().Name) : p.GetType().Name).ToArray();
        }

        [Fact]
        public async Task HubsShowHomePagesThenFollowedTopicsOfTheirServiceThenSearch()
        {
            await Follow("azure", "dotnet", "devops");
            var communities = Locator.Instance.Resolve<CommunityHubViewModel>();
            communities.ShowMyCommunitiesFirst = true;
            await communities.StartAsync();
            Assert.Equal(new[] { "CommunityCardsViewModel", "azure", "dotnet", "devops", "search" }, Pages(communities));

            var events = Locator.Instance.Resolve<EventHubViewModel>();
            events.ShowMyEventsFirst = true;
            await events.StartAsync();
            Assert.Equal(new[] { "FutureEventCardsViewModel", "PastEventCardsViewModel", "azure", "devops", "search" }, Pages(events));

            var samples = Locator.Instance.Resolve<SampleHubViewModel>();
            samples.ShowMySamplesFirst = true;
            await samples.StartAsync();
            Assert.Equal(new[] { "SampleCardsViewModel", "azure", "dotnet", "search" }, Pages(samples));
        }

        [Fact]
        public async Task FollowingAddsAPageUnfollowingRemovesItAndMarketChangeResets()
        {
            var hub = Locator.Instance.Resolve<CommunityHubViewModel>();
            hub.ShowMyCommunitiesFirst = true;
            await hub.StartAsync();
            FavoritesChangedEventArgs raised = null;
            favorites.FavoritesChanged += (s, e) => raised = e;

            await Follow("ai");
            Assert.Equal(FavoritesChangedReason.Added, raised.Reason);
            await hub.HandleFavoritesChanged(raised, isActive: true);
            Assert.Equal(new[] { "CommunityCardsViewModel", "ai", "search" }, Pages(hub));
            var aiPage = hub.Pages[1];
            Assert.Same(aiPage, hub.GetPageForNavigation(new Shared.Core.Infrastructure.Navigation.TopicStreamNavigationParameters("ai")));

            await hub.HandleFavoritesChanged(new FavoritesChangedEventArgs(FavoritesChangedReason.MarketChanged), true);
            await hub.StartAsync();
            Assert.NotSame(aiPage, hub.Pages[1]);

            favorites.Unfollow("ai");
            Assert.Equal(FavoritesChangedReason.Removed, raised.Reason);
            await hub.HandleFavoritesChanged(raised, isActive: true);
            Assert.Equal(new[] { "CommunityCardsViewModel", "search" }, Pages(hub));
        }

        [Fact]
        public async Task CardPagesLoadForStyleAndSearchTextAndRetryAfterAFailedLoad()
        {
            var page = Locator.Instance.Resolve<SampleCardsViewModel>();
            await page.StartAsync();
            Assert.Equal(2, page.Layout.NumColumns);
            Assert.True(page.Layout.NumCards >= 10);

            var search = Locator.Instance.Resolve<SearchEventCardsViewModel>();
            await search.StartAsync();
            Assert.Equal(0, search.Layout.NumCards);
            await search.SearchAsync("berlin summit");
            Assert.All(search.Layout.Cards.Select(c => ((ContentCardViewModel)c.Card).Content), c => Assert.Contains("Berlin", c.Description));
            await search.SearchAsync("devops gathering");
            Assert.Equal(2, search.Layout.NumCards);
            await search.SearchAsync("past summit 6");
            Assert.Equal("https://appsite.example/powerapps/contributing?title=events", search.Layout.Cards.Select(c => (ContentCardViewModel)c.Card).Single(c => c.CardType == ContentCardType.ContributingMessage).Content.Url.ToString());

            var network = (NetworkManager)Locator.Instance.Resolve<INetworkManager>();
            var failing = Locator.Instance.Resolve<PastEventCardsViewModel>();
            network.IsNetworkAvailable = () => false;
            try
            {
                await failing.RefreshAsync(false, true);
            }
            finally
            {
                network.IsNetworkAvailable = () => true;
            }

            Assert.NotNull(failing.ErrorContext.Error);
            var loaded = new TaskCompletionSource<bool>();
            failing.LayoutChanged += (s, cards) => loaded.TrySetResult(true);
            failing.ErrorContext.Error.RetryAction();
            Assert.Same(loaded.Task, await Task.WhenAny(loaded.Task, Task.Delay(5000)));
            Assert.Null(failing.ErrorContext.Error);
            Assert.Equal(7, failing.Layout.NumCards);
        }

        [Theory]
        [InlineData("https://hub.example/app/api/communities/collections/azure-starters", typeof(Plugins.Communities.PluginSetup), typeof(CommunityCollectionViewModel))]
        [InlineData("https://someone.github.io/app/api/events/collections/azure-series", typeof(Plugins.Events.PluginSetup), typeof(EventCollectionViewModel))]
        [InlineData("https://samples-site.example/app/api/samples/collections/dotnet-pack", typeof(Plugins.Samples.PluginSetup), typeof(SampleCollectionViewModel))]
        public void PluginsAcceptTheirCollectionLinksOnly(string url, Type setupType, Type viewModelType)
        {
            var setup = (Shared.Core.Models.IPluginSetup)Activator.CreateInstance(setupType);
            Assert.True(setup.CanHandleUrl(url, out var type));
            Assert.Equal(viewModelType, type);
            Assert.False(setup.CanHandleUrl(url.Replace("https:", "http:"), out _));
            Assert.False(setup.CanHandleUrl(url.Replace("/api/", "/other/"), out _));
            Assert.False(setup.CanHandleUrl("https://elsewhere.example/?next=" + url, out _));
            Assert.False(setup.CanHandleUrl("https://elsewhere.example/app/api/communities/collections/x", out type));
            Assert.Null(type);
        }

        [Fact]
        public async Task CollectionViewModelLoadsItsCollection()
        {
            var store = new DataStore();
            store.Put(BaseContentCollectionViewModel.UrlKey, "https://samples-site.example/app/api/samples/collections/dotnet-pack");
            var collection = Locator.Instance.Resolve<SampleCollectionViewModel>();
            collection.Init(store);
            var cards = collection.CreateCardsPage(typeof(UrlSampleCardsViewModel));
            await cards.StartAsync();
            Assert.Equal(new[] { "Dotnet sample 2", "Dotnet sample 7", "contributing_card_title" },
                cards.Layout.Cards.Select(c => ((ContentCardViewModel)c.Card).Content.Title));
        }
    }
}
