/*
 * Loads sample cards page by page from the samples endpoint for a configured QueryPath, topping up
 * each batch until it holds at least ten cards or the endpoint reports no next page.
 * LoadCardsAsync creates the query and replaces the stream's cards. LoadCardsOfNextPageAsync
 * reuses that query to append further pages, so it must run only after LoadCardsAsync. Every fetch
 * goes through QueryCardsAsync, which records the response's NextPage in the shared nextPage field
 * that CanPageMoreCards reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Samples.Infrastructure.Queries;
using Plugins.Samples.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Content;

namespace Plugins.Samples.Infrastructure.Layout
{
    /// <summary>
    /// Card stream for sample content.
    /// </summary>
    public class SampleCardStream : BaseSampleCardStream, ISampleCardStream
    {
        /// <summary>
        /// Created by LoadCardsAsync and then mutated, page and cache flag, by every later fetch.
        /// </summary>
        private SamplesQuery query;
        /// <summary>
        /// Starts at 1 so paging reads as possible before the first load; a response without a next
        /// page sets it to null.
        /// </summary>
        private int? nextPage = 1;

        private readonly IQueryExecutor<SamplesQuery, SampleResponses> queryExecutor;
        private readonly IFavoritesManager favoritesManager;

        /// <summary>
        /// Instantiates a new <see cref="SampleCardStream"/> class.
        /// </summary>
        public SampleCardStream(
            IConfigurationManager configurationManager,
            IStrings strings,
            IUrls urls,
            IQueryExecutor<SamplesQuery, SampleResponses> queryExecutor,
            ITopicsManager topicsManager,
            IFavoritesManager favoritesManager,
            IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
            this.favoritesManager = favoritesManager;
        }

        /// <summary>
        /// Gets or sets the query path.
        /// </summary>
        public string? QueryPath { get; set; }

        /// <summary>
        /// Gets the value indicating whether or not the card should have semantic highlighting.
        /// </summary>
        public bool ShouldShowHighlight => true;

        /// <inheritdoc />
        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // Page defaults to 1 in the query constructor, so every full load restarts from the
            // first page, and the first fetch overwrites whatever nextPage a previous load left.
            query = new SamplesQuery(configurationManager, QueryPath!);
            query.BypassCache = bypassCache;

            (string title, string path, List<ContentCardViewModel> cards) = await QueryCardsAsync(query);

            // Example: page 1 gives 4 cards with NextPage 2 and page 2 gives 7, so the total is 11
            // and the loop stops; a null NextPage stops it early with fewer than ten.
            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                // Loop through pages of results to ensure we have enough cards
                query.Page = nextPage!.Value;
                var (_, _, loadedCards) = await QueryCardsAsync(query);
                cards.AddRange(loadedCards);
            }

            // The contributing card goes last, and only when there are cards and no further page;
            // an empty result sets an empty list.
            if (cards.Any() && !CanPageMoreCards())
            {
                // Title and path come from the first page's response, not from the top-up pages.
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        /// <summary>
        /// Determines if more pages can be loaded.
        /// </summary>
        /// <returns>bool.</returns>
        public override bool CanPageMoreCards()
        {
            return nextPage != null;
        }

        /// <inheritdoc />
        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            // Without a next page the call does nothing, and no analytics event is tracked.
            if (!CanPageMoreCards())
            {
                return;
            }

            query.Page = nextPage!.Value;
            // The bypass flag is reapplied because the query object is shared with earlier loads;
            // it also holds for the top-up pages below.
            query.BypassCache = bypassCache;

            (string title, string path, List<ContentCardViewModel> cards) = await QueryCardsAsync(query);

            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                // Loop through pages of results to ensure we have enough cards
                query.Page = nextPage!.Value;
                var (_, _, loadedCards) = await QueryCardsAsync(query);
                cards.AddRange(loadedCards);
            }

            // An empty batch appends nothing, but the analytics event below is still tracked.
            if (cards.Any())
            {
                if (!CanPageMoreCards())
                {
                    cards.Add(CreateContributingMessageCard(path, title));
                }

                AppendCards(cards);
            }

            analyticsManager.TrackLoadMoreContentEvent(ServiceName);
        }

        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(SamplesQuery query)
        {
            var samples = await queryExecutor.ExecuteAsync(query);
            // Updating nextPage here is what advances or ends the paging loops in both load
            // methods.
            nextPage = samples.NextPage;
            // Highlighting is always on for this stream.
            var cardList = await CreateContentCardsAsync(samples.Value, ShouldShowHighlight);
            return (samples.Title, samples.Path, cardList);
        }
    }
}
