/*
 * Turns items from the events service into content card view models for a linear card stream.
 * Subclasses pass a list of EventResponse items to CreateContentCardsAsync. It skips nulls,
 * converts each item through ConvertEventResponseToContent and wraps the result in a
 * ContentCardViewModel. The converter builds the attribution, image and URLs, then branches on the
 * runtime type. An Event becomes event content with a date and location line, and an
 * EventCollection becomes collection content whose children are converted recursively. The
 * constructor only stores the injected services in protected fields, so subclasses can use them
 * for queries and analytics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugins.Events.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Converters;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;

namespace Plugins.Events.Infrastructure.Layout
{
    public abstract class BaseEventCardStream : LinearCardStream
    {
        /// <summary>
        /// Passed as the service name of every Content built here, and used by subclasses when
        /// tracking analytics.
        /// </summary>
        protected const string ServiceName = "events";

        protected readonly IConfigurationManager configurationManager;
        protected readonly IStrings strings;
        protected readonly IUrls urls;
        protected readonly ITopicsManager topicsManager;
        protected readonly IAnalyticsManager analyticsManager;

        public BaseEventCardStream(
            IConfigurationManager configurationManager,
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
        /// Builds one card per non-null response and keeps the input order. Responses whose
        /// conversion returns null are dropped, so the result can be shorter than the input.
        /// shouldShowHighlight is copied onto every card, while Highlight is set only when the
        /// response carries one.
        /// </summary>
        protected virtual async Task<List<ContentCardViewModel>> CreateContentCardsAsync(List<EventResponse> eventResponses, bool shouldShowHighlight)
        {
            var contentCards = new List<ContentCardViewModel>();

            // Null entries must be filtered here, because ConvertEventResponseToContent reads the
            // response's properties without a null check.
            foreach (var response in eventResponses.Where(c => c != null).ToList())
            {
                // convert the event response to a post that the card part of the app will understand...
                var content = ConvertEventResponseToContent(response);

                if (content != null)
                {
                    // get highlight (if there is one)
                    ContentCardHighlightViewModel highlight = null;
                    if (response.Highlight != null)
                    {
                        highlight = new ContentCardHighlightViewModel
                        {
                            Text = response.Highlight.Text,
                            BackgroundColorString = response.Highlight.BackgroundColor,
                            TextColorString = response.Highlight.TextColor
                        };
                    }

                    // create the view model
                    var viewModel = new ContentCardViewModel(
                        content,
                        strings.GetString("events_service_name"),
                        Locator.Instance.Resolve<INavigator>(),
                        Locator.Instance.Resolve<IStrings>())
                    {
                        ShouldShowThumbnail = content.Image != null,
                        ShouldShowHighlight = shouldShowHighlight,
                        Highlight = highlight
                    };

                    // set the type as collection, if the content is a collection
                    if (content.ContentType == ContentType.Collection)
                    {
                        // Cards that are not collections keep the view model's default card type.
                        viewModel.CardType = ContentCardType.Collection;
                    }

                    // set the type as featured, if we need it
                    if (content.Heat >= 1000000000)
                    {
                        // This check runs after the collection check, so a collection with a heat
                        // of 1,000,000,000 or more ends up as FeaturedContent. For example, heat
                        // 999,999,999 stays a normal card, while heat 1,000,000,000 becomes
                        // featured.
                        viewModel.CardType = ContentCardType.FeaturedContent;
                        // A featured message from the response wins; the localized
                        // events_service_featured_content_message string is used only when it is
                        // null.
                        viewModel.FeaturedMessage = content.FeaturedMessage ?? strings.GetString("events_service_featured_content_message");
                    }

                    contentCards.Add(viewModel);
                }
            }

            return contentCards;
        }

        /// <summary>
        /// Maps one non-null response to Content, or returns null when it is neither an Event nor
        /// an EventCollection. Only the first response image is used. A URL that fails to parse is
        /// logged as a warning and leaves its Uri null instead of stopping the conversion.
        /// </summary>
        private Content ConvertEventResponseToContent(EventResponse eventResponse)
        {
            // convert the view to the correct attribution
            var attribution = CreateAttributionFromProvider(eventResponse.Provider);

            // get the image for the article
            var imageData = CreatedAttributedImageData(eventResponse.Images?.FirstOrDefault(), null);

            // create the web url
            if (!Uri.TryCreate(eventResponse.WebUrl, UriKind.Absolute, out var webUrl))
            {
                // Uri.TryCreate also fails on a null or relative string; in that case webUrl stays
                // null and the content is still built with it.
                Logger.Instance.LogMessage("Event", LoggingLevel.Warning, $"Failed to create uri for the event {eventResponse.WebUrl}");
            }

            // create the edit url
            if (!Uri.TryCreate(urls.GetGitHubEditUrl(eventResponse.Path), UriKind.Absolute, out var editUrl))
            {
                // The edit link is derived from the response path through urls, so a path that
                // yields no absolute URL leaves editUrl null.
                Logger.Instance.LogMessage("Event", LoggingLevel.Warning, $"Failed to create edit uri for the event {eventResponse.Path}");
            }

            // create the source url
            if (!Uri.TryCreate(eventResponse.SourceUrl, UriKind.Absolute, out var sourceUrl))
            {
                Logger.Instance.LogMessage("Event", LoggingLevel.Warning, $"Failed to create source uri for the event {eventResponse.SourceUrl}");
            }

            // Stays null for response types other than Event and EventCollection.
            Content result = null;

            // build event object
            if (eventResponse is Event eventItem)
            {
                // build dates and location
                var detailString = eventItem.StartDateTime.Date == eventItem.EndDateTime.Date
                ? eventItem.StartDateTime.ToShortDateString()
                : StringExtensions.Concat(" - ", eventItem.StartDateTime.ToShortDateString(), eventItem.EndDateTime.ToShortDateString());

                // ToShortDateString follows the current culture. For example, an event that starts
                // and ends on the same calendar day shows one short date, while one that ends two
                // days later shows both dates joined by " - ". The calendar and pin prefixes are
                // added only to non-empty parts before the two parts are joined with a space.
                if (!string.IsNullOrEmpty(detailString))
                {
                    detailString = $"📅 {detailString}";
                }

                // Location is optional; an empty one gets no pin prefix.
                var locationString = eventItem.Location;
                if (!string.IsNullOrEmpty(locationString))
                {
                    locationString = $"📍 {locationString}";
                }

                var description = StringExtensions.Concat(" ", detailString, locationString);

                // create the content
                result = new Content(
                    eventItem.Name,
                    HtmlToTextConverter.ToPlainText(eventItem.Excerpt),
                    ContentType.Event,
                    imageData,
                    attribution,
                    null,
                    false,
                    webUrl,
                    webUrl,
                    editUrl,
                    webUrl, // There is no individual web page for the events at this point.
                    sourceUrl,
                    eventItem.Heat,
                    ServiceName,
                    description,
                    eventItem.FeaturedMessage);
            }
            else if (eventResponse is EventCollection collection)
            {
                // build the child items
                var childItems = new List<Content>();

                // TopItems may be absent, and the collection is then built with an empty child
                // list. Each child goes through this same method, so nested collections are
                // converted recursively and children that convert to null are left out. The
                // description is the localized n_events string formatted with Size, the count the
                // response reports, not the number of TopItems.
                if (collection.TopItems != null)
                {
                    foreach (var response in collection.TopItems)
                    {
                        var childContent = ConvertEventResponseToContent(response);
                        if (childContent != null)
                        {
                            childItems.Add(childContent);
                        }
                    }
                }

                // create the content
                result = new Content(
                    collection.Title,
                    HtmlToTextConverter.ToPlainText(collection.Excerpt),
                    ContentType.Collection,
                    imageData,
                    attribution,
                    null,
                    false,
                    sourceUrl,
                    webUrl, 
                    editUrl,
                    webUrl, // There is no individual web page for the collections at this point.
                    sourceUrl,
                    collection.Heat,
                    ServiceName,
                    string.Format(strings.GetString("n_events"), collection.Size),
                    collection.FeaturedMessage,
                    childItems);
            }

            return result;
        }

        /// <summary>
        /// Returns null only when the provider name is null or whitespace and there is no usable
        /// icon. A provider with just a name or just an icon still yields an attribution, and a
        /// null provider gives null.
        /// </summary>
        private static Attribution CreateAttributionFromProvider(EventProvider provider)
        {
            var attributionIcon = CreateIconImageFromProvider(provider);
            var attributionTitle = provider?.Name;

            // if the title is empty, and there is no valid icon
            if (string.IsNullOrWhiteSpace(attributionTitle) && attributionIcon == null)
            {
                return null;
            }

            // create the attribution
            var attribution = new Attribution(new Publisher(attributionTitle, attributionIcon));
            return attribution;
        }

        /// <summary>
        /// Uses the provider's first image, and only when its URL is not blank. Width and height
        /// are copied only when both are present; if either one is missing, the icon falls back to
        /// 16 by 16.
        /// </summary>
        private static Image CreateIconImageFromProvider(EventProvider provider)
        {
            var imageData = provider?.Images?.FirstOrDefault();

            if (!string.IsNullOrWhiteSpace(imageData?.Url))
            {
                var iconImage = new Image(imageData.Url);

                if (imageData.Width.HasValue && imageData.Height.HasValue)
                {
                    iconImage.Width = imageData.Width.Value;
                    iconImage.Height = imageData.Height.Value;
                }
                else
                {
                    // default the height/width to these sizes
                    iconImage.Width = 16;
                    iconImage.Height = 16;
                }

                return iconImage;
            }

            return null;
        }

        /// <summary>
        /// Unlike the icon, a card image needs a non-blank URL and both dimensions. If any of them
        /// is missing the result is null, and the card then shows no thumbnail. Both string
        /// arguments are passed as empty strings.
        /// </summary>
        private static AttributedImageData CreatedAttributedImageData(EventImage image, Attribution attribution)
        {
            if (!string.IsNullOrWhiteSpace(image?.Url) && image.Width.HasValue && image.Height.HasValue)
            {
                return new AttributedImageData(image.Url, string.Empty, string.Empty, attribution, image.Width.Value, image.Height.Value, image.IsCached);
            }

            return null;
        }
    }
}
