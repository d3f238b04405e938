using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugins.Learning.Infrastructure.Queries;
using Plugins.Learning.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels.Content;

namespace Plugins.Learning.Infrastructure.Layout
{
    /// <summary>
    /// The learning feed for a query path: pages until at least ten cards are held, and closes
    /// with the contributing card after the last page.
    /// </summary>
    public class LearningCardStream : BaseLearningCardStream, ILearningCardStream
    {
        private readonly IQueryExecutor<LearningQuery, LearningResources> queryExecutor;
        private LearningQuery query;
        private int? nextPage = 1;

        public LearningCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<LearningQuery, LearningResources> queryExecutor, ITopicsManager topicsManager, IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        public string QueryPath { get; set; }

        public bool ShouldShowHighlight => true;

        public override bool CanPageMoreCards() => nextPage.HasValue;

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            query = new LearningQuery(configurationManager, QueryPath) { BypassCache = bypassCache };
            var (title, path, cards) = await QueryCardsAsync();
            cards.AddRange(await LoadMoreAsync(cards.Count));
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }

            SetCards(cards);
        }

        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            if (query == null || !CanPageMoreCards())
            {
                return;
            }

            query.BypassCache = bypassCache;
            query.Page = nextPage.Value;
            var (title, path, cards) = await QueryCardsAsync();
            cards.AddRange(await LoadMoreAsync(cards.Count));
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
        /// Whether a load holds enough cards to stop paging.
        /// </summary>
        protected virtual bool HasEnough(int count) => count >= 10;

        /// <summary>
        /// The resources of a page that become cards.
        /// </summary>
        protected virtual IEnumerable<LearningResource> Filter(IEnumerable<LearningResource> resources) => resources;

        private async Task<List<ContentCardViewModel>> LoadMoreAsync(int count)
        {
            var cards = new List<ContentCardViewModel>();
            while (!HasEnough(count + cards.Count) && CanPageMoreCards())
            {
                query.Page = nextPage.Value;
                var (_, _, more) = await QueryCardsAsync();
                cards.AddRange(more);
            }

            return cards;
        }

        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync()
        {
            var resources = await queryExecutor.ExecuteAsync(query, CancellationToken.None);
            nextPage = resources.NextPage;
            return (resources.Title, resources.Path, CreateContentCards(Filter(resources.Value ?? new List<LearningResource>()), ShouldShowHighlight));
        }
    }

    /// <summary>
    /// The learning feed filtered by search text: every word must be in the title, excerpt or
    /// topics. A blank search clears the cards without a request.
    /// </summary>
    public class SearchLearningCardStream : LearningCardStream, ISearchLearningCardStream
    {
        public SearchLearningCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<LearningQuery, LearningResources> queryExecutor, ITopicsManager topicsManager, IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, queryExecutor, topicsManager, analyticsManager)
        {
        }

        public string SearchText { get; set; }

        public override Task LoadCardsAsync(bool bypassCache = false)
        {
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                SetCards(null);
                return Task.CompletedTask;
            }

            return base.LoadCardsAsync(bypassCache);
        }

        public override Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            return string.IsNullOrWhiteSpace(SearchText) ? Task.CompletedTask : base.LoadCardsOfNextPageAsync(bypassCache);
        }

        protected override bool HasEnough(int count) => count > 0;

        protected override IEnumerable<LearningResource> Filter(IEnumerable<LearningResource> resources)
        {
            var words = SearchText.Split(" ", System.StringSplitOptions.None);
            return resources.Where(r => r != null && StringExtensions.ContainsAll(
                StringExtensions.Concat(" ", r.Title, r.Excerpt, StringExtensions.Concat(" ", r.Topics)),
                words,
                System.StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// The cards of one learning path document; it loads once and never pages.
    /// </summary>
    public class UrlLearningCardStream : BaseLearningCardStream, IUrlLearningCardStream
    {
        private readonly IQueryExecutor<UrlQuery, LearningResources> queryExecutor;

        public UrlLearningCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<UrlQuery, LearningResources> queryExecutor, ITopicsManager topicsManager, IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        public string Url { get; set; }

        public override bool CanPageMoreCards() => false;

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            var resources = await queryExecutor.ExecuteAsync(new UrlQuery(configurationManager, Url) { BypassCache = bypassCache }, CancellationToken.None);
            var cards = CreateContentCards(resources.Value, true);
            if (cards.Any())
            {
                cards.Add(CreateContributingMessageCard(resources.Path, resources.Title));
            }

            SetCards(cards);
        }

        public override Task LoadCardsOfNextPageAsync(bool bypassCache = false) => Task.CompletedTask;
    }
}
