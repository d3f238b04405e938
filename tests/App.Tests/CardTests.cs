using System;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Communities.Infrastructure.Layout;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.ViewModels.Content;
using Xunit;

namespace App.Tests
{
    public class CardTests
    {
        public CardTests()
        {
            TestEnvironment.UseCore();
        }

        private static ContentCardViewModel[] Cards(ICardStream stream)
        {
            return ((LinearCardStream)stream).Cards.Cast<ContentCardViewModel>().ToArray();
        }

        [Fact]
        public async Task FeedStreamPagesToTenThenMoreAddsContributingCardAndMarksFeatured()
        {
            var stream = Locator.Instance.Resolve<ICommunityCardStream>();
            await stream.LoadCardsAsync(bypassCache: true);
            var cards = Cards(stream);
            Assert.Equal(12, cards.Length);
            Assert.True(stream.CanPageMoreCards());
            Assert.Equal(ContentCardType.FeaturedContent, cards[1].CardType);
            Assert.Equal("Community of the month", cards[1].FeaturedMessage);
            Assert.Equal(ContentCardType.Collection, cards[4].CardType);

            await stream.LoadCardsOfNextPageAsync();
            cards = Cards(stream);
            Assert.Equal(15, cards.Length);
            Assert.False(stream.CanPageMoreCards());
            Assert.Equal(ContentCardType.ContributingMessage, cards[^1].CardType);

            cards[0].Open();
            Assert.Equal("https://hub.example/communities/azure-builders", TestEnvironment.Navigator.Opened[^1]);
        }

        [Fact]
        public async Task SearchStreamKeepsItemsWithEveryWordAndBlankSearchClearsWithoutRequest()
        {
            var stream = Locator.Instance.Resolve<ISearchCommunityCardStream>();
            stream.SearchText = "AZURE builders";
            await stream.LoadCardsAsync();
            var titles = Cards(stream).Select(c => c.Content.Title).ToArray();
            Assert.Equal(new[] { "Azure Builders" }, titles);
            stream.SearchText = "open sourcerers";
            await stream.LoadCardsAsync();
            Assert.Equal("https://appsite.example/powerapps/contributing?title=communities", Cards(stream)[^1].Content.Url.ToString());

            var requests = TestEnvironment.Server.Requests.Count;
            stream.SearchText = " ";
            await stream.LoadCardsAsync();
            Assert.Empty(Cards(stream));
            Assert.Equal(requests, TestEnvironment.Server.Requests.Count);
        }

        [Fact]
        public async Task UrlStreamLoadsCollectionDocument()
        {
            var stream = Locator.Instance.Resolve<IUrlCommunityCardStream>();
            stream.Init("https://hub.example/app/api/communities/collections/azure-starters");
            await stream.LoadCardsAsync();
            Assert.Equal(new[] { "Azure Builders", "Cloud Natives", "contributing_card_title" }, Cards(stream).Select(c => c.Content.Title));
        }

        [Fact]
        public async Task PageBuildsStreamsAndLayoutPlacedByTheSectionRulesWithGridBounds()
        {
            var manager = Locator.Instance.Resolve<CardLayoutFactoryManager>();
            var info = new CardLayoutStyleInfo("StandardCardLayoutStyle", "MobileTwoColumns", 2, 200);
            var streams = manager.BuildStreams("CommunitiesPage", info, new Random(1));
            var layout = manager.BuildCardLayout("CommunitiesPage", info, streams, new Random(1));
            var stream = streams.GetStream<ICommunityCardStream>("CommunitiesStream");
            await stream.LoadCardsAsync();
            var placed = layout.LayoutCards();

            Assert.Equal(12, placed.Count);
            Assert.All(placed, c => Assert.Equal(2, c.Width));
            Assert.Equal(1, placed[0].Height);
            Assert.Equal(2, placed[1].Height);
            var rows = placed.Select(c => c.RowIndex).ToArray();
            for (var i = 1; i < rows.Length; i++)
            {
                Assert.Equal(rows[i - 1] + placed[i - 1].Height, rows[i]);
            }

            for (var row = 3; row < rows.Length; row++)
            {
                Assert.False(Enumerable.Range(row - 3, 4).All(r => layout.GetCardAt(r, 0)?.Height == 1 && layout.GetCardAt(r, 0)?.RowIndex == r), "four wide cards in a row");
            }

            var lookup = new AbstractCardLookup { Layout = layout, BaseMarginPx = 10, LayoutStyleInfo = info };
            var grid = new CardGridLayoutState();
            grid.InitializeLayoutState(lookup, 820, 2000, 410, 1000, 100);
            Assert.Equal(400, grid.ColumnWidth);
            Assert.Equal((20, 20, 780, 380), grid.GetCellBoundsPx(lookup, 0));
            Assert.Equal((20, 420, 780, 780), grid.GetCellBoundsPx(lookup, 1));
            Assert.Equal(1, grid.GetCellPosition(placed[1].RowIndex + 1, 1));

            await stream.LoadCardsOfNextPageAsync();
            var more = layout.LayoutCards();
            Assert.Equal(3, more.Count);
            grid.ExtendLayoutState(lookup);
            var (_, lastY, _, lastHeight) = grid.GetCellBoundsPx(lookup, 11);
            var (_, nextY, _, _) = grid.GetCellBoundsPx(lookup, 12);
            Assert.Equal(lastY + lastHeight + 20, nextY);
        }
    }
}
