using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Samples.Models;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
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
    public class UrlSampleCardStream : BaseSampleCardStream, IUrlSampleCardStream
    {
        private UrlQuery query;

        private readonly IQueryExecutor<UrlQuery, SampleResponses> samplesQueryExecutor;

        /// <summary>
        /// Instantiates a new <see cref="UrlSampleCardStream"/> class.
        /// </summary>
        public UrlSampleCardStream(
            IConfigurationManager configurationManager,
            IStrings strings,
            IUrls urls,
            IQueryExecutor<UrlQuery, SampleResponses> samplesQueryExecutor,
            ITopicsManager topicsManager,
            IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.samplesQueryExecutor = samplesQueryExecutor;
        }

        /// <summary>
        /// Gets or sets the url.
        /// </summary>
        public string? Url { get; set; }

        /// <summary>
        /// Gets the value indicating whether or not the card should have semantic highlighting.
        /// </summary>
        public bool ShouldShowHighlight => true;

        /// <inheritdoc />
        public override bool CanPageMoreCards()
        {
            // A URL stream is always a single page, so the contributing card is always added to a
            // non-empty result.
            return false;
        }

        /// <inheritdoc />
        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            query = new UrlQuery(configurationManager, Url!);
            query.BypassCache = bypassCache;

            (string title, string path, List<ContentCardViewModel> cards) = await QueryCardsAsync(query);

            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        /// <inheritdoc />
        public override Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            // With no paging, a next-page request does nothing and tracks no analytics.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asynchronously queries cards from the URL describe by the <see cref="UrlQuery"/>.
        /// </summary>
        /// <param name="query">The query to execute.</param>
        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(UrlQuery query)
        {
            // One request makes up the whole stream; no next page is read.
            var samples = await samplesQueryExecutor.ExecuteAsync(query);
            var cardList = await CreateContentCardsAsync(samples.Value, ShouldShowHighlight);
            return (samples.Title, samples.Path, cardList);
        }
    }
}
