/*
 * Turns sample query results into content card view models for the derived card streams.
 * CreateContentCardsAsync skips null entries and converts each remaining response through
 * ConvertSampleResponseToContent. It then wraps the result in a card whose type and featured
 * message depend on the content type and heat. Conversion builds attribution from the provider's
 * name and first image, thumbnail data from the response's first image, and three absolute URIs,
 * logging a warning for any that fails to parse. Samples become download content, and collections
 * become collection content whose child contents are their top items converted recursively.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Samples.Models;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Converters;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure;

namespace Plugins.Samples.Infrastructure.Layout
{
    /// <summary>
    /// Card stream for sample content.
    /// </summary>
    public abstract class BaseSampleCardStream : LinearCardStream
    {
        /// <summary>
        /// Service name stamped on every converted Content and passed to analytics by the derived
        /// streams.
        /// </summary>
        protected const string ServiceName = "samples";

        /// <summary>
        /// Dependencies are kept for the derived streams; strings and urls are also used here for
        /// card labels, fallback messages and edit links.
        /// </summary>
        protected readonly IConfigurationManager configurationManager;        
        protected readonly IStrings strings;
        protected readonly IUrls urls;
        protected readonly ITopicsManager topicsManager;
        protected readonly IAnalyticsManager analyticsManager;

        /// <summary>
        /// Instantiates a new <see cref="BaseSampleCardStream"/> class.
        /// </summary>
        public BaseSampleCardStream(IConfigurationManager configurationManager,
            IStrings strings,
            IUrls urls,
            ITopicsManager topicsManager,
            IAnalyticsManager analyticsManager)
        {
            this.configurationManager = configurationManager;
            this.strings = strings;
            this.urls = urls;
            this.topicsManager = topicsManager;
            this.analyticsManager = analyticsManager;
        }

        /// <summary>
        /// Creates content cards from sample responses.
        /// </summary>
        /// <param name="sampleResponses">List of sample responses.</param>
        /// <param name="shouldShowHighlight">true if a highlight should be shown, false otherwise.</param>
        /// <returns>A task that returns a list of content card view models.</returns>
        protected virtual async Task<List<ContentCardViewModel>> CreateContentCardsAsync(List<SampleResponse> sampleResponses, bool shouldShowHighlight)
        {
            // The result keeps input order, and responses that are null or fail to convert are
            // left out, so it can be shorter than the input and is empty for empty input.
            var contentCards = new List<ContentCardViewModel>();

            foreach (var sampleResponse in sampleResponses.Where(c => c != null).ToList())
            {
                var content = ConvertSampleResponseToContent(sampleResponse);
                if (content != null)
                {
                    // The card resolves its navigator and strings through the service locator
                    // rather than the injected strings field; a thumbnail is shown only when
                    // conversion produced image data.
                    var card = new ContentCardViewModel(content, strings.GetString("samples_service_name"), Locator.Instance.Resolve<INavigator>(), Locator.Instance.Resolve<IStrings>())
                    {
                        ShouldShowThumbnail = content.Image != null,
                        ShouldShowHighlight = shouldShowHighlight,
                    };

                    // The card type is set in two steps, collection first and then the heat check,
                    // which overrides it, so a collection with heat 1,000,000,000 ends up as
                    // FeaturedContent.
                    if (content.ContentType == ContentType.Collection)
                    {
                        card.CardType = ContentCardType.Collection;
                    }

                    // Check for content that is too hot to return so we can set to the card to featured
                    if (content.Heat >= (int)(1e9))
                    {
                        card.CardType = ContentCardType.FeaturedContent;
                        // A featured message from the response wins; otherwise the localized
                        // default message is used.
                        card.FeaturedMessage = content.FeaturedMessage ?? strings.GetString("samples_service_featured_content_message");
                    }

                    contentCards.Add(card);
                }
            }

            return contentCards;
        }

        /// <summary>
        /// Converts a <see cref="SampleResponse"/> into a <see cref="Content"/> object.
        /// </summary>
        /// <param name="sampleResponse">The <see cref="SampleResponse"/> to convert.</param>
        /// <returns>Returns a converted <see cref="Content"/> object.</returns>
        private Content? ConvertSampleResponseToContent(SampleResponse sampleResponse)
        {
            // Attribution is null when the provider has neither a usable name nor an icon,
            // including when Provider itself is null.
            var attribution = CreateAttributionFromProvider(sampleResponse.Provider);
            // Only the first image is considered, and it yields null thumbnail data unless it has
            // a URL and both dimensions.
            var attributedImageData = CreatedAttributedImageData(sampleResponse.Images?.FirstOrDefault(), null);
            Uri? uri;
            // A failed parse, including a null or relative WebUrl, leaves uri null; the content is
            // still built with that null link and only a warning is logged.
            if (!Uri.TryCreate(sampleResponse.WebUrl, UriKind.Absolute, out uri))
            {
                Logger.Instance.LogMessage("Sample", LoggingLevel.Warning, "Failed to create uri for the sample " + sampleResponse.WebUrl);
            }

            Uri? editUri;
            // The edit link is built by the urls service from the response's Path and is parsed
            // the same way.
            if (!Uri.TryCreate(urls.GetGitHubEditUrl(sampleResponse.Path), UriKind.Absolute, out editUri))
            {
                Logger.Instance.LogMessage("Sample", LoggingLevel.Warning, "Failed to create edit uri for the sample " + sampleResponse.Path);
            }

            Uri? sourceUri;
            if (!Uri.TryCreate(sampleResponse.SourceUrl, UriKind.Absolute, out sourceUri))
            {
                Logger.Instance.LogMessage("Sample", LoggingLevel.Warning, "Failed to create source uri for the sample " + sampleResponse.SourceUrl);
            }

            // Stays null for any response that is neither a Sample nor a SampleCollection, which
            // makes the caller skip it.
            Content? content = null;
            if (sampleResponse is Sample sample)
            {
                // A sample uses the web URI for its main, more-info and organization links and is
                // typed as a download.
                content = new Content(
                    title: sample.Title,
                    description: sample.Excerpt.ToPlainText(),
                    contentType: ContentType.Download,
                    image: attributedImageData,
                    attribution: attribution,
                    flags: null,
                    isBookmarked: false,
                    url: uri,
                    moreInfoUrl: uri,
                    editUrl: editUri,
                    organizationUrl: uri,
                    sourceUrl: sourceUri,
                    heat: sampleResponse.Heat,
                    serviceName: ServiceName,
                    subInfo: null,
                    featuredMessage: sample.FeaturedMessage);
            }
            else if (sampleResponse is SampleCollection sampleCollection)
            {
                // Child contents keep the order of TopItems; a missing list gives an empty list,
                // and items that convert to null are dropped.
                var innerSampleLinks = new List<Content>();
                if (sampleCollection.TopItems != null)
                {
                    foreach (var topItem in sampleCollection.TopItems)
                    {
                        // Recursive, so a collection nested in TopItems gets its own child
                        // contents in turn.
                        var sampleContent = ConvertSampleResponseToContent(topItem);
                        if (sampleContent != null)
                        {
                            innerSampleLinks.Add(sampleContent);
                        }
                    }
                }

                // Unlike a sample, a collection's main url is the source URI, while the more-info
                // and organization links use the web URI; subInfo passes Size to string.Format
                // with the localized n_samples pattern.
                content = new Content(
                    title: sampleCollection.Title,
                    description: sampleCollection.Excerpt.ToPlainText(),
                    contentType: ContentType.Collection,
                    image: attributedImageData,
                    attribution: attribution,
                    flags: null,
                    isBookmarked: false,
                    url: sourceUri,
                    moreInfoUrl: uri,
                    editUrl: editUri,
                    organizationUrl: uri,
                    sourceUrl: sourceUri,
                    heat: sampleCollection.Heat,
                    serviceName: ServiceName,
                    subInfo: string.Format(strings.GetString("n_samples"), sampleCollection.Size),
                    featuredMessage: sampleCollection.FeaturedMessage,
                    childContents: innerSampleLinks);
            }
            
            return content;
        }

        /// <summary>
        /// Creates a <see cref="Attribution"/> model object from a <see cref="SampleProvider"/> model object.
        /// </summary>
        /// <param name="provider">The provider to create the attribution from.</param>
        /// <returns>A <see cref="Attribution"/> model object.</returns>
        private static Attribution? CreateAttributionFromProvider(SampleProvider? provider)
        {
            // Icon and name are derived independently, and a publisher is created when either is
            // present, so the name may be null or blank when an icon exists.
            var icon = CreateIconImageFromProvider(provider);
            var name = provider?.Name;

            if (string.IsNullOrWhiteSpace(name) && icon == null)
            {
                return null;
            }

            return new Attribution(new Publisher(name, icon));
        }

        /// <summary>
        /// Creates a <see cref="Image" /> model object from a <see cref="SampleProvider"/> model object.
        /// </summary>
        /// <param name="provider">The provider to create the publisher icon from.</param>
        /// <returns>A <see cref="Image" /> model object.</returns>
        private static Image? CreateIconImageFromProvider(SampleProvider? provider)
        {
            // Only the provider's first image is used as the icon.
            var iconImageResponse = provider?.Images?.FirstOrDefault();
            var iconUri = iconImageResponse?.Url;

            if (!string.IsNullOrWhiteSpace(iconUri))
            {
                var image = new Image(iconUri);
                // Both dimensions must be present to be copied; if either is missing the icon
                // falls back to 16 by 16, so width 32 with no height gives 16 by 16.
                if (iconImageResponse?.Width != null && iconImageResponse.Height != null)
                {
                    image.Width = (int)iconImageResponse.Width;
                    image.Height = (int)iconImageResponse.Height;
                }
                else
                {
                    image.Width = 16;
                    image.Height = 16;
                }

                return image;
            }

            // A missing or whitespace-only URL means no icon.
            return null;
        }

        /// <summary>
        /// Creates a <see cref="AttributedImageData"/> model object.
        /// </summary>
        /// <param name="image">The image to use in the <see cref="AttributedImageData" />.</param>
        /// <param name="attribution">The attribution to use in the <see cref="AttributedImageData"/>.</param>
        /// <returns>A <see cref="AttributedImageData"/> model object.</returns>
        private static AttributedImageData? CreatedAttributedImageData(SampleImage? image, Attribution? attribution)
        {
            // Requires a non-blank URL and both dimensions; an image with a URL but no height
            // yields null, so the card shows no thumbnail.
            if (!string.IsNullOrWhiteSpace(image?.Url) && image.Width != null && image.Height != null)
            {
                // The two middle string arguments are passed empty, and the attribution is
                // whatever the caller supplies, which is null from ConvertSampleResponseToContent.
                var converted = new AttributedImageData(
                    image.Url,
                    string.Empty,
                    string.Empty,
                    attribution,
                    (int)image.Width,
                    (int)image.Height,
                    image.IsCached);

                return converted;
            }

            return null;
        }
    }
}
