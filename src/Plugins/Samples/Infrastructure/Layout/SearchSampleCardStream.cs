/*
 * Pages through the samples endpoint for QueryPath and keeps only results matching SearchText,
 * building cards from the matches without highlighting. Both load methods return early when
 * SearchText is blank, and LoadCardsAsync then clears the cards with null. The top-up loops
 * continue only while a batch is empty, so a load stops at the first page with any match.
 * QueryCardsAsync sets the shared nextPage from the unfiltered response, and
 * LoadCardsOfNextPageAsync reuses the query created by LoadCardsAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Samples.Infrastructure.Queries;
using Plugins.Samples.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;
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
    public class SearchSampleCardStream : BaseSampleCardStream, ISearchSampleCardStream
    {
        /// <summary>
        /// Created by LoadCardsAsync for a non-blank search and reused by next-page loads.
        /// </summary>
        private SamplesQuery query;
        /// <summary>
        /// Starts at 1 so paging reads as possible before the first load; a response without a next
        /// page sets it to null.
        /// </summary>
        private int? nextPage = 1;

        private readonly IQueryExecutor<SamplesQuery, SampleResponses> queryExecutor;
        
        /// <summary>
        /// Instantiates a new <see cref="SearchSampleCardStream"/> class.
        /// </summary>
        public SearchSampleCardStream(
            IConfigurationManager configurationManager,
            IStrings strings,
            IUrls urls,
            ITopicsManager topicsManager,
            IAnalyticsManager analyticsManager,
            IQueryExecutor<SamplesQuery, SampleResponses> queryExecutor)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        public string? SearchText { get; set; }

        /// <summary>
        /// Gets or sets the query path.
        /// </summary>
        public string? QueryPath { get; set; }

        /// <inheritdoc />
        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // A blank search clears the stream instead of listing every sample, and it leaves
            // nextPage and the query as they were.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                SetCards(null);
                return;
            }

            // Each full load restarts at page 1, the query constructor's default.
            query = new SamplesQuery(configurationManager, QueryPath!);
            query.BypassCache = bypassCache;

            (string title, string path, List<ContentCardViewModel> cards) = await QueryCardsAsync(query);

            // Example: pages 1 and 2 have no matches and page 3 has two, so three requests are
            // made and two cards are kept; if the last page is reached with none, the list stays
            // empty.
            while (cards.IsNullOrEmpty() && CanPageMoreCards())
            {
                // Loop through pages of results to ensure we have enough cards
                query.Page = nextPage!.Value;
                var (_, _, loadedCards) = await QueryCardsAsync(query);
                cards.AddRange(loadedCards);
            }

            // No contributing card is added for an empty result.
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        /// <inheritdoc />
        public override bool CanPageMoreCards()
        {
            return nextPage != null;
        }

        /// <inheritdoc />
        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            // Also returns when the search text was cleared after the first load, without tracking
            // analytics.
            if (!CanPageMoreCards() || string.IsNullOrWhiteSpace(SearchText))
            {
                return;
            }

            query.Page = nextPage!.Value;
            query.BypassCache = bypassCache;

            (string title, string path, List<ContentCardViewModel> cards) = await QueryCardsAsync(query);

            // Continues only while the batch is empty, so a single page with a match is enough.
            while (cards.IsNullOrEmpty() && CanPageMoreCards())
            {
                // Loop through pages of results to ensure we have enough cards
                query.Page = nextPage.Value;
                var (_, _, loadedCards) = await QueryCardsAsync(query);
                cards.AddRange(loadedCards);
            }

            if (cards.Any())
            {
                if (!CanPageMoreCards())
                {
                    cards.Add(CreateContributingMessageCard(path, title));
                }

                AppendCards(cards);
            }

            // Tracked whenever the call gets past the guard, even if no matches were appended.
            analyticsManager.TrackLoadMoreContentEvent(ServiceName);
        }

        /// <summary>
        /// Asynchronously queries cards from the URL describe by the <see cref="SamplesQuery"/>.
        /// </summary>
        /// <param name="query">The query to execute.</param>
        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(SamplesQuery query)
        {
            var samples = await queryExecutor.ExecuteAsync(query);

            // Taken before filtering, so paging follows the endpoint's pages rather than the
            // number of matches, and a page with no matches still advances.
            nextPage = samples.NextPage;

            // filter out results based on search terms
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // Rebuilds the response with only the matching entries: text joined with spaces
                // from the title, excerpt and topics, plus the search terms split on single
                // spaces, go to StringExtensions.ContainsAll with ordinal case-insensitive
                // comparison, and entries it rejects are dropped.
                samples = new SampleResponses
                {
                    Title = samples.Title,
                    Path = samples.Path,
                    Page = samples.Page,
                    Value = samples.Value.Where(s =>
                    StringExtensions.ContainsAll(
                        StringExtensions.Concat(" ", s.Title, s.Excerpt, StringExtensions.Concat(" ", s.Topics)),
                        SearchText.Split(" "),
                        System.StringComparison.OrdinalIgnoreCase))
                    .ToList(),
                    NextPage = samples.NextPage,
                };
            }

            // Search cards are always built without highlighting.
            var cardList = await CreateContentCardsAsync(samples.Value, false);
            return (samples.Title, samples.Path, cardList);
        }
    }
}
