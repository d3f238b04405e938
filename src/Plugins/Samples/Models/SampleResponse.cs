using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Models;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Sample response data model. This is the base type onto which all other
    /// sample items inherit. It also will act as a generic fallback
    /// if a specific derived type is unknown.
    /// </summary>
    [JsonConverter(typeof(SampleResponseConverter))]
    public class SampleResponse
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [JsonProperty("title")]
        public string? Title { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [JsonProperty("excerpt")]
        public string? Excerpt { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string? Path { get; set; }

        /// <summary>
        /// Gets or sets the type of the sample.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string? Type { get; set; }

        /// <summary>
        /// Gets or sets the heat of the sample.
        /// </summary>
        [JsonProperty(PropertyName = "heat")]
        public int Heat { get; set; }

        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        [JsonProperty(PropertyName = "sourceUrl")]
        public string? SourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the web URL.
        /// </summary>
        [JsonProperty(PropertyName = "webUrl")]
        public string? WebUrl { get; set; }

        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        [JsonProperty(PropertyName = "provider")]
        public SampleProvider? Provider { get; set; }

        /// <summary>
        /// Gets or sets the collection of images.
        /// </summary>
        [JsonProperty(PropertyName = "images")]
        public List<SampleImage>? Images { get; set; }

        /// <summary>
        /// Gets or sets the collection of topics.
        /// </summary>
        [JsonProperty(PropertyName = "topics")]
        public List<string>? Topics { get; set; }

        /// <summary>
        /// Gets or sets the feature message.
        /// </summary>
        [JsonProperty(PropertyName = "featuredMessage")]
        public string? FeaturedMessage { get; set; }
    }
}
