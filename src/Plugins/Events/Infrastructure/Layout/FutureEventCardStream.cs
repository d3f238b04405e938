/*
 * Loads upcoming events into the card stream page by page, using the shared conversion in
 * BaseEventCardStream. LoadCardsAsync starts a new FutureEventsQuery for QueryPath, and
 * LoadCardsOfNextPageAsync reuses that same query object, so the first must run before the second.
 * Both keep fetching pages until at least 10 cards are collected or the service reports no next
 * page. Once the last page has been read, they add a contributing message card. The nextPage
 * field, updated by every QueryCardsAsync call, decides whether more pages exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Events.Infrastructure.Queries;
using Plugins.Events.Models;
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

namespace Plugins.Events.Infrastructure.Layout
{
    public sealed class FutureEventCardStream : BaseEventCardStream, IFutureEventCardStream
    {
        /// <summary>
        /// Created by LoadCardsAsync; later calls change its Page and BypassCache.
        /// </summary>
        private FutureEventsQuery query;

        private readonly IQueryExecutor<FutureEventsQuery, EventResponses> eventsQueryExecutor;
        private readonly IFavoritesManager favoritesManager;

        /// <summary>
        /// Starts at 1 and is replaced by the NextPage value of each response; null means the last
        /// page has been loaded.
        /// </summary>
        private int? nextPage = 1;

        public FutureEventCardStream(
            IConfigurationManager configurationManager,
            IStrings strings,
            IUrls urls,
            IQueryExecutor<FutureEventsQuery, EventResponses> eventsQueryExecutor,
            ITopicsManager topicsManager,
            IFavoritesManager favoritesManager,
            IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.eventsQueryExecutor = eventsQueryExecutor;
            this.favoritesManager = favoritesManager;
        }

        public string QueryPath { get; set; }

        public bool ShouldShowHighlight => true;

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // create the query
            query = new FutureEventsQuery(configurationManager, QueryPath);
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);

            // For example, page 1 gives 4 cards and nextPage 2, so page 2 is fetched; if that
            // gives 7 more, the count reaches 11 and the loop ends. Pages that return no cards
            // keep the loop going while nextPage is set.
            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, nextCards) = await QueryCardsAsync(query);
                cards.AddRange(nextCards);
            }

            // The message card closes the list only when there are cards and no further page; an
            // empty result is set without it.
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        public override bool CanPageMoreCards()
        {
            return nextPage.HasValue;
        }

        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            // Returning here also skips the analytics call at the end.
            if (!CanPageMoreCards())
            {
                return;
            }

            query.Page = nextPage.Value;
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);

            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, nextCards) = await QueryCardsAsync(query);
                cards.AddRange(nextCards);
            }

            // Nothing is appended when every fetched page was empty, but the load-more analytics
            // event below is still tracked.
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

        /// <summary>
        /// Runs the query with a default cancellation token and overwrites nextPage before
        /// converting, so the paging loops see the new value right after each call. The callers
        /// keep title and path only from the first call of each load.
        /// </summary>
        private async Task<(string, string, List<ContentCardViewModel>)> QueryCardsAsync(FutureEventsQuery query)
        {
            var events = await eventsQueryExecutor.ExecuteAsync(query, default);

            nextPage = events.NextPage;

            var cards = await CreateContentCardsAsync(events.Value, ShouldShowHighlight);

            return (events.Title, events.Path, cards);
        }
    }
}
