/*
 * Shows the events returned by a single query for Url as highlighted content cards, with no
 * paging. CanPageMoreCards is fixed to false, so LoadCardsAsync, which builds a fresh query on
 * each call, ends any non-empty list with a contributing-message card. The next-page load does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Content;
using Plugins.Events.Infrastructure.Queries;
using Plugins.Events.Models;
using Shared.Core.Infrastructure.Extensions;

namespace Plugins.Events.Infrastructure.Layout
{
    public class UrlEventCardStream : BaseEventCardStream, IUrlEventCardStream
    {
        private UrlQuery query;
        private readonly IQueryExecutor<UrlQuery, EventResponses> eventsQueryExecutor;

        public UrlEventCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<UrlQuery, EventResponses> eventsQueryExecutor, ITopicsManager topicsManager, IAnalyticsManager analyticsManager) : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.eventsQueryExecutor = eventsQueryExecutor;
        }

        public string Url { get; set; }
        public bool ShouldShowHighlight => true;

        public override bool CanPageMoreCards()
        {
            return false;
        }

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            query = new UrlQuery(configurationManager, Url);
            query.BypassCache = bypassCache;

            var (title, path, cards) = await QueryCardsAsync(query);
            // Because paging never continues, the contributing card is added whenever at least one
            // card loaded; an empty response stays empty.
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        /// <summary>
        /// Returns an already completed task, so callers awaiting another page finish at once
        /// without any fetch.
        /// </summary>
        public override Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unlike the paged streams, this reads no next-page cursor from the response.
        /// </summary>
        private async Task<(string, string, List<ContentCardViewModel>)> QueryCardsAsync(UrlQuery query)
        {
            var events = await eventsQueryExecutor.ExecuteAsync(query);

            var cards = await CreateContentCardsAsync(events.Value, ShouldShowHighlight);
            return (events.Title, events.Path, cards);
        }
    }
}
