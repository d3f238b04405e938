using Newtonsoft.Json;

namespace Plugins.Learning.Models
{
    public class LearningImage
    {
        [JsonProperty(PropertyName = "width")]
        public int? Width { get; set; }

        [JsonProperty(PropertyName = "height")]
        public int? Height { get; set; }

        [JsonProperty(PropertyName = "isCached")]
        public bool IsCached { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
    }
}
