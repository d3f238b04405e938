using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Sample list data model.
    /// </summary>
    public class SampleResponses
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string? Title;

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string? Path;

        /// <summary>
        /// Gets or sets the page number of the lists being loaded.
        /// </summary>
        [JsonProperty(PropertyName = "page")]
        public int Page;

        /// <summary>
        /// Gets or sets the list of samples.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public List<SampleResponse>? Value;

        /// <summary>
        /// Gets or sets the next page.
        /// </summary>
        [JsonProperty(PropertyName = "nextPage")]
        public int? NextPage;
    }
}
