/*
 * Loads past events as content cards, page by page, from the past-events query executor.
 * LoadCardsAsync creates the query for QueryPath and must run before LoadCardsOfNextPageAsync,
 * because that method reuses the same query object. Both methods keep fetching until at least ten
 * cards are gathered or no next page remains. QueryCardsAsync refreshes the shared nextPage cursor
 * after each fetch. When paging ends, a contributing-message card follows any loaded cards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Content;
using Plugins.Events.Infrastructure.Queries;
using Plugins.Events.Models;
using System.Linq;

namespace Plugins.Events.Infrastructure.Layout
{
    public sealed class PastEventCardStream : BaseEventCardStream, IPastEventCardStream
    {
        private PastEventsQuery query;
        private readonly IQueryExecutor<PastEventsQuery, EventResponses> eventsQueryExecutor;
        private readonly IFavoritesManager favoritesManager;
        /// <summary>
        /// Page to request next, overwritten with the response's NextPage after every fetch; null
        /// means there are no further pages and ends all paging.
        /// </summary>
        private int? nextPage = 1;

        public PastEventCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<PastEventsQuery, EventResponses> eventsQueryExecutor, ITopicsManager topicsManager, IFavoritesManager favoritesManager, IAnalyticsManager analyticsManager) : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.eventsQueryExecutor = eventsQueryExecutor;
            this.favoritesManager = favoritesManager;
        }

        public string QueryPath { get; set; }
        public bool ShouldShowHighlight => true;

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            query = new PastEventsQuery(configurationManager, QueryPath);
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);
            // Tops up short results: a first page of 4 cards and a second of 3 give 7, so a third
            // page is fetched; the loop also stops as soon as nextPage turns null.
            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, temp) = await QueryCardsAsync(query);
                cards.AddRange(temp);
            }

            // Added only after the last page and only if something loaded, so an empty stream
            // stays empty.
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        public override bool CanPageMoreCards()
        {
            return nextPage != null;
        }

        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            // Once the server has reported no next page, further calls fetch nothing and track no
            // analytics.
            if (!CanPageMoreCards())
            {
                return;
            }

            query.Page = nextPage.Value;
            // Set again because the query object from the earlier load is reused.
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);
            while ((cards.IsNullOrEmpty() || cards.Count < 10) && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, temp) = await QueryCardsAsync(query);
                cards.AddRange(temp);
            }

            // An empty result leaves the shown cards unchanged, but the load-more analytics event
            // below is still tracked.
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

        private async Task<(string, string, List<ContentCardViewModel>)> QueryCardsAsync(PastEventsQuery query)
        {
            var events = await eventsQueryExecutor.ExecuteAsync(query);

            // Every fetch moves the shared cursor, which both loops and CanPageMoreCards read.
            nextPage = events.NextPage;

            var cards = await CreateContentCardsAsync(events.Value, ShouldShowHighlight);
            return (events.Title, events.Path, cards);
        }
    }
}
