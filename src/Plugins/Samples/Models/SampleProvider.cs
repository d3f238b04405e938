using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Provider data model.
    /// </summary>
    public class SampleProvider
    {
        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string? Name { get; set; }

        /// <summary>
        /// Gets or sets the domain of the provider.
        /// </summary>
        [JsonProperty(PropertyName = "domain")]
        public string? Domain { get; set; }

        /// <summary>
        /// Gets or sets the collection of images from the provider.
        /// </summary>
        [JsonProperty(PropertyName = "images")]
        public List<SampleImage>? Images { get; set; }

        /// <summary>
        /// Gets or sets the collection of publishers from the provider.
        /// </summary>
        [JsonProperty(PropertyName = "publishers")]
        public List<SampleProvider>? Publishers { get; set; }
    }
}
