/*
 * Optional card badge; BaseEventCardStream copies its text and both color strings unchanged into
 * ContentCardHighlightViewModel.
 */
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class EventHighlight
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "backgroundColor")]
        public string BackgroundColor { get; set; }

        [JsonProperty(PropertyName = "textColor")]
        public string TextColor { get; set; }
    }
}
