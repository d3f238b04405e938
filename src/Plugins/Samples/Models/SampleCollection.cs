using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Sample collection data model.
    /// </summary>
    public class SampleCollection : SampleResponse
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="SampleCollection"/> class.
        /// </summary>
        public SampleCollection()
        {
            // The type is preset so that a collection built in code carries the same discriminator
            // the converter checks when reading.
            Type = "collection";
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; }

        /// <summary>
        /// Gets or sets the top items.
        /// </summary>
        [JsonProperty("topItems")]
        public List<SampleResponse>? TopItems { get; set; }
    }
}
