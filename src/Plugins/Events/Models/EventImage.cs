/*
 * An image entry from JSON. Width and Height are nullable: a card image is used only when both are
 * present, while provider icons fall back to 16 by 16.
 */
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class EventImage
    {
        [JsonProperty(PropertyName = "width")]
        public int? Width { get; set; }

        [JsonProperty(PropertyName = "height")]
        public int? Height { get; set; }

        [JsonProperty(PropertyName = "isCached")]
        public bool IsCached { get; set; }

        [JsonProperty(PropertyName = "quality")]
        public int? Quality { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "attribution")]
        public string Attribution { get; set; }
    }
}
