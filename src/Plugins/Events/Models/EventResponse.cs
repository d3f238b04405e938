/*
 * The common JSON shape of every item from the events service. The JsonConverter attribute makes
 * Newtonsoft.Json hand EventResponse values to EventResponseConverter, which picks Event or
 * EventCollection from the type field before filling these properties.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    [JsonConverter(typeof(EventResponseConverter))]
    public class EventResponse
    {
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty("excerpt")]
        public string Excerpt { get; set; }

        /// <summary>
        /// BaseEventCardStream compares this against 1,000,000,000 to decide which cards are
        /// featured.
        /// </summary>
        [JsonProperty(PropertyName = "heat")]
        public int Heat { get; set; }

        [JsonProperty(PropertyName = "sourceUrl")]
        public string SourceUrl { get; set; }

        [JsonProperty(PropertyName = "webUrl")]
        public string WebUrl { get; set; }

        [JsonProperty(PropertyName = "provider")]
        public EventProvider Provider { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<EventImage> Images { get; set; }

        [JsonProperty(PropertyName = "topics")]
        public List<string> Topics { get; set; }

        [JsonProperty(PropertyName = "featuredMessage")]
        public string FeaturedMessage { get; set; }

        [JsonProperty(PropertyName = "highlight")]
        public EventHighlight Highlight { get; set; }
    }
}
