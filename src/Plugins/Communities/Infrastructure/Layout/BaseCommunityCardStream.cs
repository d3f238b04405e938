/*
 * Turns community API responses into content card view models and feeds them to card streams. The
 * abstract base maps each response to a Content object, converting collections recursively, and
 * wraps it in a ContentCardViewModel. Three concrete streams differ in how they fetch: the
 * topic-path stream and the search stream page through results, keeping the page number named by
 * the last response in nextPage, and the URL stream makes a single request. LoadCardsAsync must
 * run before LoadCardsOfNextPageAsync, because only the former builds the query object the latter
 * reuses. A factory resolves the topic-path stream, gives it a behaviour and registers it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugins.Communities.Infrastructure.Queries;
using Plugins.Communities.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Converters;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;

namespace Plugins.Communities.Infrastructure.Layout
{
    /// <summary>
    /// Holds the services shared by the three streams and the conversion from response to card;
    /// subclasses supply the fetching and paging.
    /// </summary>
    public abstract class BaseCommunityCardStream : LinearCardStream
    {
        /// <summary>
        /// Used as the service name of every Content built here and as the service passed to the
        /// load-more analytics event.
        /// </summary>
        protected const string ServiceName = "communities";

        protected readonly IConfigurationManager configurationManager;
        protected readonly IStrings strings;
        protected readonly IUrls urls;
        protected readonly ITopicsManager topicsManager;
        protected readonly IAnalyticsManager analyticsManager;

        public BaseCommunityCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, ITopicsManager topicsManager, IAnalyticsManager analyticsManager) : base()
        {
            this.configurationManager = configurationManager;
            this.strings = strings;
            this.urls = urls;
            this.topicsManager = topicsManager;
            this.analyticsManager = analyticsManager;
        }

        /// <summary>
        /// Skips null responses and responses that convert to null, so the returned list is never
        /// null but may be empty. A card shows a thumbnail only when an image was built.
        /// Collections switch to the collection card type, and a heat of at least 1,000,000,000
        /// then overrides that with the featured type, so a featured collection is shown as
        /// featured.
        /// </summary>
        protected virtual async Task<List<ContentCardViewModel>> CreateContentCardsAsync(List<CommunityResponse> sampleResponses, bool shouldShowHighlight)
        {
            var cards = new List<ContentCardViewModel>();

            var validSampleResponses = sampleResponses.Where(c => c != null).ToList();
            foreach (var sampleResponse in validSampleResponses)
            {
                var content = ConvertCommunityResponseToContent(sampleResponse);
                if (content != null)
                {
                    var card = new ContentCardViewModel(content, strings.GetString("communities_service_name"), Locator.Instance.Resolve<INavigator>(), Locator.Instance.Resolve<IStrings>())
                    {
                        ShouldShowThumbnail = content.Image != null,
                        ShouldShowHighlight = false
                    };
                    if (content.ContentType == ContentType.Collection)
                    {
                        card.CardType = ContentCardType.Collection;
                    }
                    if (content.Heat >= 1000000000)
                    {
                        card.CardType = ContentCardType.FeaturedContent;
                        // A featured message from the response wins; otherwise the localized
                        // default text is used.
                        card.FeaturedMessage = content.FeaturedMessage ?? strings.GetString("communities_service_featured_content_message");
                    }
                    cards.Add(card);
                }
            }
            return cards;
        }

        /// <summary>
        /// Builds the attribution and the first image once, then parses three URLs; a URL that
        /// fails to parse is logged and left null rather than stopping the conversion. Community
        /// and CommunityCollection get their own Content shapes, and any other subtype returns
        /// null, which callers drop.
        /// </summary>
        private Content ConvertCommunityResponseToContent(CommunityResponse communityResponse)
        {
            var attribution = CreateAttributionFromProvider(communityResponse.Provider);
            // The attribution argument is null, so the image carries none itself; attribution is
            // attached to the Content separately.
            var attributedImage = CreatedAttributedImageData(communityResponse.Images?.FirstOrDefault(), null);

            // TryCreate sets uri to null on failure, so the Content is built with a null link.
            if (!Uri.TryCreate(communityResponse.WebUrl, UriKind.Absolute, out Uri uri))
            {
                Logger.Instance.LogMessage("Community", LoggingLevel.Warning, "Failed to create uri for the community " + communityResponse.WebUrl);
            }

            // The edit link is derived from the response path through IUrls, not read from the
            // response.
            if (!Uri.TryCreate(urls.GetGitHubEditUrl(communityResponse.Path), UriKind.Absolute, out Uri editUri))
            {
                Logger.Instance.LogMessage("Community", LoggingLevel.Warning, "Failed to create edit uri for the community " + communityResponse.Path);
            }

            if (!Uri.TryCreate(communityResponse.SourceUrl, UriKind.Absolute, out Uri source))
            {
                Logger.Instance.LogMessage("Community", LoggingLevel.Warning, "Failed to create source uri for the community " + communityResponse.SourceUrl);
            }

            Content content = null;
            switch (communityResponse)
            {
                case Community community:
                    // A member count of zero leaves subInfo null instead of showing "0 members".
                    var subInfo = community.Members != 0 ? string.Format(strings.GetString("n_members"), community.Members.ToShortString()) : null;
                    content = new Content(
                        title: community.Name,
                        description: community.Excerpt.ToPlainText(),
                        contentType: ContentType.Download,
                        image: attributedImage,
                        attribution: attribution,
                        flags: null,
                        isBookmarked: false,
                        url: uri,
                        moreInfoUrl: uri,
                        editUrl: editUri,
                        organizationUrl: uri,
                        sourceUrl: source,
                        heat: community.Heat,
                        serviceName: ServiceName,
                        subInfo: subInfo,
                        featuredMessage: community.FeaturedMessage);
                    break;
                // Top items go through this same method, so nested collections nest again; items
                // that convert to null are dropped, and a null TopItems gives an empty child list.
                case CommunityCollection collection:
                    var collectionItems = new List<Content>();
                    if (collection.TopItems != null)
                    {
                        foreach (var item in collection.TopItems)
                        {
                            var content1 = ConvertCommunityResponseToContent(item);
                            if (content1 != null)
                            {
                                collectionItems.Add(content1);
                            }
                        }
                    }
                    // Unlike a community, a collection's main url is the source URL while
                    // more-info and organization links stay on the web URL; subInfo formats the
                    // collection's Size, not the number of converted children.
                    content = new Content(
                        title: collection.Title,
                        description: collection.Excerpt.ToPlainText(),
                        contentType: ContentType.Collection,
                        image: attributedImage,
                        attribution: attribution,
                        flags: null,
                        isBookmarked: false,
                        url: source,
                        moreInfoUrl: uri,
                        editUrl: editUri,
                        organizationUrl: uri,
                        sourceUrl: source,
                        heat: collection.Heat,
                        serviceName: ServiceName,
                        subInfo: string.Format(strings.GetString("n_communities"), collection.Size),
                        featuredMessage: collection.FeaturedMessage,
                        childContents: collectionItems);
                    break;
            }

            return content;
        }

        /// <summary>
        /// Returns null only when there is neither a non-blank provider name nor an icon; a null
        /// provider reaches that case too.
        /// </summary>
        private static Attribution CreateAttributionFromProvider(CommunityProvider provider)
        {
            var image = CreateIconImageFromProvider(provider);
            var name = provider?.Name;

            if (string.IsNullOrWhiteSpace(name) && image == null)
            {
                return null;
            }

            return new Attribution(new Publisher(name, image));
        }

        /// <summary>
        /// Uses the provider's first image, and a blank URL gives no icon. A missing width or
        /// height falls back to 16 by 16 for both, so an icon with width 32 and no height becomes
        /// 16×16.
        /// </summary>
        private static Image CreateIconImageFromProvider(CommunityProvider provider)
        {
            var iconImage = provider?.Images?.FirstOrDefault();
            var url = iconImage?.Url;
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var image = new Image(url);
            if (iconImage.Width.HasValue && iconImage.Height.HasValue)
            {
                image.Width = iconImage.Width.Value;
                image.Height = iconImage.Height.Value;
            }
            else
            {
                image.Width = 16;
                image.Height = 16;
            }

            return image;
        }

        /// <summary>
        /// Unlike the icon, a content image needs a URL and both dimensions; missing either size
        /// drops the image rather than defaulting it.
        /// </summary>
        private static AttributedImageData CreatedAttributedImageData(CommunityImage image, Attribution attribution)
        {
            if (!string.IsNullOrWhiteSpace(image?.Url) && image.Width.HasValue && image.Height.HasValue)
            {
                return new AttributedImageData(image.Url, string.Empty, string.Empty, attribution, image.Width.Value, image.Height.Value, image.IsCached);
            }

            return null;
        }
    }

    /// <summary>
    /// Loads communities for QueryPath page by page, filling each batch to at least 10 cards when
    /// more pages exist.
    /// </summary>
    public class CommunityCardStream : BaseCommunityCardStream, ICommunityCardStream
    {
        /// <summary>
        /// Created by LoadCardsAsync and reused by LoadCardsOfNextPageAsync, which changes only its
        /// page and cache flag.
        /// </summary>
        private CommunitiesQuery query;
        private readonly IQueryExecutor<CommunitiesQuery, CommunityResponses> queryExecutor;
        private readonly IFavoritesManager favoritesManager;

        /// <summary>
        /// Starts at 1 and is overwritten with the NextPage of every response; null means the
        /// source reports no further pages.
        /// </summary>
        private int? nextPage = 1;

        public bool ShouldShowHighlight => true;

        public string QueryPath { get; set; }

        public CommunityCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<CommunitiesQuery, CommunityResponses> queryExecutor, ITopicsManager topicsManager, IFavoritesManager favoritesManager, IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
            this.favoritesManager = favoritesManager;
        }

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // A fresh query restarts at page 1, so reloading discards the previous paging
            // position.
            query = new CommunitiesQuery(configurationManager, QueryPath) { BypassCache = bypassCache };
            var (title, path, cards) = await QueryCardsAsync(query);

            // Keeps fetching while fewer than 10 cards have accumulated and a next page exists.
            // Example: page 1 yields 4 cards with nextPage 2, page 2 yields 7 with nextPage 3,
            // giving 11 cards and ending the loop, with page 3 left for load-more.
            while (cards.IsNullOrEmpty() || cards.Count < 10)
            {
                if (!CanPageMoreCards())
                {
                    break;
                }

                // nextPage was just set by the previous QueryCardsAsync call, so this requests the
                // page that response named.
                query.Page = nextPage.Value;
                var (_, _, newCards) = await QueryCardsAsync(query);

                cards.AddRange(newCards);
            }

            // The contributing message card is added only once the last page is reached and
            // something is shown; an empty result gets no such card.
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

        /// <summary>
        /// Runs the same fill-to-10 loop as the initial load but appends; an empty batch appends
        /// nothing, though the analytics event is still tracked.
        /// </summary>
        public override async Task LoadCardsOfNextPageAsync(bool bypassCache = false)
        {
            if (!CanPageMoreCards())
            {
                return;
            }

            query.Page = nextPage.Value;
            query.BypassCache = bypassCache;
            var (title, path, cards) = await QueryCardsAsync(query);
            while (cards.IsNullOrEmpty() || cards.Count < 10)
            {
                if (!CanPageMoreCards())
                {
                    break;
                }

                query.Page = nextPage.Value;
                var (_, _, newCards) = await QueryCardsAsync(query);

                cards.AddRange(newCards);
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

        /// <summary>
        /// Records the next page before conversion, so the caller's CanPageMoreCards check reflects
        /// this response.
        /// </summary>
        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(CommunitiesQuery query)
        {
            var communities = await queryExecutor.ExecuteAsync(query, CancellationToken.None);
            nextPage = communities.NextPage;
            var cards = await CreateContentCardsAsync(communities.Value, ShouldShowHighlight);
            return (communities.Title, communities.Path, cards);
        }
    }

    /// <summary>
    /// Fetches the same community pages as the topic stream and keeps only entries matching
    /// SearchText.
    /// </summary>
    public class SearchCommunityCardStream : BaseCommunityCardStream, ISearchCommunityCardStream
    {
        private CommunitiesQuery query;
        private readonly IQueryExecutor<CommunitiesQuery, CommunityResponses> queryExecutor;
        private int? nextPage = 1;

        public string SearchText { get; set; }

        public string QueryPath { get; set; }

        public SearchCommunityCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, ITopicsManager topicsManager, IAnalyticsManager analyticsManager, IQueryExecutor<CommunitiesQuery, CommunityResponses> queryExecutor)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        public void Init(string searchText)
        {
            SearchText = searchText;
        }

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // A blank search clears the cards with null and issues no query.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                SetCards(null);
                return;
            }
            query = new CommunitiesQuery(configurationManager, QueryPath) { BypassCache = bypassCache };
            var (title, path, cards) = await QueryCardsAsync(query);

            // Unlike the topic stream, this loop only pages past empty results, because filtering
            // can leave whole pages without matches; a single matching card stops it.
            while (cards.IsNullOrEmpty())
            {
                if (!CanPageMoreCards())
                {
                    break;
                }

                query.Page = nextPage.Value;
                var (_, _, newCards) = await QueryCardsAsync(query);

                cards.AddRange(newCards);
            }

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
            // Also returns when the search text became blank after the initial load.
            if (!CanPageMoreCards() || string.IsNullOrWhiteSpace(SearchText))
            {
                return;
            }

            query.Page = nextPage.Value;
            query.BypassCache = bypassCache;
            var (title, path, cards) = await QueryCardsAsync(query);

            while (cards.IsNullOrEmpty())
            {
                if (!CanPageMoreCards())
                {
                    break;
                }

                query.Page = nextPage.Value;
                var (_, _, newCards) = await QueryCardsAsync(query);

                cards.AddRange(newCards);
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

        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(CommunitiesQuery query)
        {
            var communities = await queryExecutor.ExecuteAsync(query, CancellationToken.None);
            // Taken from the unfiltered response, so paging follows the server's pages even when
            // the filter removes every item.
            nextPage = communities.NextPage;
            // Filtering happens client side on each page: every space-separated word must appear,
            // case-insensitively, in the title, excerpt or topics. Title and Path are copied into
            // the rebuilt object for the contributing card.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                communities = new CommunityResponses()
                {
                    Title = communities.Title,
                    Path = communities.Path,
                    Page = communities.Page,
                    Value = communities.Value.Where(c => StringExtensions.ContainsAll(
                        StringExtensions.Concat(" ", c.Title, c.Excerpt, StringExtensions.Concat(" ", c.Topics)),
                        SearchText.Split(" ", StringSplitOptions.None),
                        StringComparison.OrdinalIgnoreCase))?.ToList(),
                    NextPage = communities.NextPage
                };
            }
            // Search cards are always built with the highlight argument false.
            var cards = await CreateContentCardsAsync(communities.Value, false);
            return (communities.Title, communities.Path, cards);
        }
    }

    /// <summary>
    /// Loads one response from the URL given to Init and never pages.
    /// </summary>
    public class UrlCommunityCardStream : BaseCommunityCardStream, IUrlCommunityCardStream
    {
        private UrlQuery query;
        private readonly IQueryExecutor<UrlQuery, CommunityResponses> queryExecutor;
        public string Url { get; private set; }

        public bool ShouldShowHighlight => true;

        public UrlCommunityCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, IQueryExecutor<UrlQuery, CommunityResponses> queryExecutor, ITopicsManager topicsManager, IAnalyticsManager analyticsManager)
            : base(configurationManager, strings, urls, topicsManager, analyticsManager)
        {
            this.queryExecutor = queryExecutor;
        }

        public void Init(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Always false, so every non-empty load ends with the contributing message card.
        /// </summary>
        public override bool CanPageMoreCards()
        {
            return false;
        }

        public override async Task LoadCardsAsync(bool bypassCache = false)
        {
            // Url must have been set through Init; the query is rebuilt from it on each load.
            query = new UrlQuery(configurationManager, Url) { BypassCache = bypassCache };
            var (title, path, cards) = await QueryCardsAsync(query);
            if (cards.Any() && !CanPageMoreCards())
            {
                cards.Add(CreateContributingMessageCard(path, title));
            }
            SetCards(cards);
        }

        public override Task LoadCardsOfNextPageAsync(bool bypassCache = false) => Task.CompletedTask;

        private async Task<(string title, string path, List<ContentCardViewModel> cards)> QueryCardsAsync(UrlQuery query)
        {
            var communities = await queryExecutor.ExecuteAsync(query, CancellationToken.None);
            var cards = await CreateContentCardsAsync(communities.Value, ShouldShowHighlight);
            return (communities.Title, communities.Path, cards);
        }
    }

    public class CommunityCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        /// <summary>
        /// Resolves the community stream from the locator, attaches a behaviour created from this
        /// factory's behaviours and the given random, and registers the stream under UniqueName
        /// before returning it.
        /// </summary>
        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var stream = Locator.Instance.Resolve<ICommunityCardStream>();
            stream.Behaviour = this.CreateBehaviour(random);
            streams.AddStream(UniqueName, stream);
            return stream;
        }
    }
}
