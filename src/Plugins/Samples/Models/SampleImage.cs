using Newtonsoft.Json;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Thumbnail data model.
    /// </summary>
    public class SampleImage
    {
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int? Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public int? Height { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the image is cached.
        /// </summary>
        [JsonProperty(PropertyName = "isCached")]
        public bool IsCached { get; set; }

        /// <summary>
        /// Gets or sets the image quality.
        /// </summary>
        [JsonProperty(PropertyName = "quality")]
        public int? Quality { get; set; }

        /// <summary>
        /// Gets or sets the url.
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public string? Url { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string? Title { get; set; }

        /// <summary>
        /// Gets or sets the attribution.
        /// </summary>
        [JsonProperty(PropertyName = "attribution")]
        public string? Attribution { get; set; }
    }
}
