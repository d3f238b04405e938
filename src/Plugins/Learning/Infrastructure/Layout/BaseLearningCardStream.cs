using System;
using System.Collections.Generic;
using System.Linq;
using Plugins.Learning.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Converters;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;

namespace Plugins.Learning.Infrastructure.Layout
{
    /// <summary>
    /// Turns learning resources into content cards for the learning streams.
    /// </summary>
    public abstract class BaseLearningCardStream : LinearCardStream
    {
        protected const string ServiceName = "learning";

        protected readonly IConfigurationManager configurationManager;
        protected readonly IStrings strings;
        protected readonly IUrls urls;
        protected readonly ITopicsManager topicsManager;
        protected readonly IAnalyticsManager analyticsManager;

        protected BaseLearningCardStream(IConfigurationManager configurationManager, IStrings strings, IUrls urls, ITopicsManager topicsManager, IAnalyticsManager analyticsManager)
        {
            this.configurationManager = configurationManager;
            this.strings = strings;
            this.urls = urls;
            this.topicsManager = topicsManager;
            this.analyticsManager = analyticsManager;
        }

        /// <summary>
        /// Null entries and resources that convert to nothing give no card. A path is a collection
        /// card, and heat of one billion or more makes a card featured.
        /// </summary>
        protected List<ContentCardViewModel> CreateContentCards(IEnumerable<LearningResource> resources, bool shouldShowHighlight)
        {
            var cards = new List<ContentCardViewModel>();
            foreach (var content in (resources ?? Enumerable.Empty<LearningResource>()).Where(r => r != null).Select(ConvertToContent).Where(c => c != null))
            {
                var card = new ContentCardViewModel(content, strings.GetString("learning_service_name"), Locator.Instance.Resolve<INavigator>(), Locator.Instance.Resolve<IStrings>())
                {
                    ShouldShowThumbnail = content.Image != null,
                    ShouldShowHighlight = shouldShowHighlight
                };

                if (content.ContentType == ContentType.Collection)
                {
                    card.CardType = ContentCardType.Collection;
                }

                if (content.Heat >= 1000000000)
                {
                    card.CardType = ContentCardType.FeaturedContent;
                    card.FeaturedMessage = content.FeaturedMessage ?? strings.GetString("learning_service_featured_content_message");
                }

                cards.Add(card);
            }

            return cards;
        }

        private Content ConvertToContent(LearningResource resource)
        {
            var icon = resource.Provider?.Images?.FirstOrDefault();
            Image iconImage = null;
            if (!string.IsNullOrWhiteSpace(icon?.Url))
            {
                var sized = icon.Width.HasValue && icon.Height.HasValue;
                iconImage = new Image(icon.Url) { Width = sized ? icon.Width.Value : 16, Height = sized ? icon.Height.Value : 16 };
            }

            var attribution = string.IsNullOrWhiteSpace(resource.Provider?.Name) && iconImage == null ? null : new Attribution(new Publisher(resource.Provider?.Name, iconImage));
            var image = resource.Images?.FirstOrDefault();
            var imageData = !string.IsNullOrWhiteSpace(image?.Url) && image.Width.HasValue && image.Height.HasValue
                ? new AttributedImageData(image.Url, string.Empty, string.Empty, null, image.Width.Value, image.Height.Value, image.IsCached)
                : null;

            var webUrl = CreateUri(resource.WebUrl, "uri");
            var editUrl = CreateUri(urls.GetGitHubEditUrl(resource.Path), "edit uri");
            var sourceUrl = CreateUri(resource.SourceUrl, "source uri");

            switch (resource)
            {
                case LearningPath path:
                    return new Content(
                        title: path.Title,
                        description: path.Excerpt.ToPlainText(),
                        contentType: ContentType.Collection,
                        image: imageData,
                        attribution: attribution,
                        flags: null,
                        isBookmarked: false,
                        url: sourceUrl,
                        moreInfoUrl: webUrl,
                        editUrl: editUrl,
                        organizationUrl: webUrl,
                        sourceUrl: sourceUrl,
                        heat: path.Heat,
                        serviceName: ServiceName,
                        subInfo: string.Format(strings.GetString("n_learning_items"), path.Size),
                        featuredMessage: path.FeaturedMessage,
                        childContents: (path.TopItems ?? new List<LearningResource>()).Where(r => r != null).Select(ConvertToContent).Where(c => c != null).ToList());
                case LearningModule module:
                    return new Content(
                        title: module.Title,
                        description: module.Excerpt.ToPlainText(),
                        contentType: ContentType.Download,
                        image: imageData,
                        attribution: attribution,
                        flags: null,
                        isBookmarked: false,
                        url: webUrl,
                        moreInfoUrl: webUrl,
                        editUrl: editUrl,
                        organizationUrl: webUrl,
                        sourceUrl: sourceUrl,
                        heat: module.Heat,
                        serviceName: ServiceName,
                        subInfo: null,
                        featuredMessage: module.FeaturedMessage);
                default:
                    return null;
            }
        }

        private static Uri CreateUri(string url, string what)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                Logger.Instance.LogMessage("Learning", LoggingLevel.Warning, $"Failed to create {what} for the learning resource {url}");
            }

            return uri;
        }
    }
}
