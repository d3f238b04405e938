/*
 * Serves event cards that match a search text. Each page fetched from the events query for
 * QueryPath is filtered locally against the words of SearchText. A blank search text yields no
 * cards. Unlike the past-event stream, paging goes on only while the gathered list is still empty,
 * so one page with any match ends a load. LoadCardsAsync creates the query that
 * LoadCardsOfNextPageAsync later reuses. nextPage, set by QueryCardsAsync, decides whether more
 * pages exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Content;
using Plugins.Events.Infrastructure.Queries;
using Plugins.Events.Models;

namespace Plugins.Events.Infrastructure.Layout
{
    public class SearchEventCardStream : BaseEventCardStream, ISearchEventCardStream
    {
        private EventsQuery query;
        private readonly IQueryExecutor<EventsQuery, EventResponses> queryExecutor;
        /// <summary>
        /// Cursor taken from each response's NextPage; null ends paging. LoadCardsAsync does not
        /// reset it, but its first fetch overwrites it.
        /// </summary>
        private int? nextPage = 1;

        public SearchEventCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, ITopicsManager topicsManager, IAnalyticsManager analyticsManager, IQueryExecutor<EventsQuery, EventResponses> queryExecutor) : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        public string SearchText { get; set; }
        public string QueryPath { get; set; }

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                // Load nothing because nothing exists yet.
                SetCards(null);
                return;
            }

            query = new EventsQuery(configurationManager, QueryPath);
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);
            // Filtering can empty a whole page, so more pages are fetched until at least one match
            // turns up or the pages run out.
            while (cards.IsNullOrEmpty() && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, temp) = await QueryCardsAsync(query);
                cards.AddRange(temp);
            }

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
            // A blank search text loads nothing more, consistent with the empty result of
            // LoadCardsAsync.
            if (!CanPageMoreCards() || string.IsNullOrWhiteSpace(SearchText))
            {
                return;
            }

            query.Page = nextPage.Value;
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);
            while (cards.IsNullOrEmpty() && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, temp) = await QueryCardsAsync(query);
                cards.AddRange(temp);
            }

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

        private async Task<(string, string, List<ContentCardViewModel>)> QueryCardsAsync(EventsQuery query)
        {
            var events = await queryExecutor.ExecuteAsync(query);

            // Read from the unfiltered response, so paging follows the server's pages even when
            // filtering drops every item.
            nextPage = events.NextPage;

            // The search words are split on single spaces with StringSplitOptions.None, so
            // consecutive spaces produce empty entries in the word list.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // Builds a new response that copies Title, Path, Page and NextPage unchanged and
                // replaces Value with the filtered items. For each item it joins with spaces the
                // Name of an Event, or the Title of any other item cast to EventCollection, then
                // the Excerpt and the joined Topics. An item is kept when ContainsAll accepts that
                // text with the search words under invariant-culture, case-insensitive comparison.
                events = new EventResponses()
                {
                    Title = events.Title,
                    Path = events.Path,
                    Page = events.Page,
                    Value = events.Value.Where(e => StringExtensions.Concat(" ",
                    e is Event ? ((Event)e).Name : ((EventCollection)e).Title, e.Excerpt, StringExtensions.Concat(" ", e.Topics))
                    .ContainsAll(SearchText.Split(" ", StringSplitOptions.None), StringComparison.InvariantCultureIgnoreCase)).ToList(),
                    NextPage = events.NextPage
                };
            }

            // Highlights are always requested for search results.
            var cards = await CreateContentCardsAsync(events.Value, true);
            return (events.Title, events.Path, cards);
        }
    }
}
