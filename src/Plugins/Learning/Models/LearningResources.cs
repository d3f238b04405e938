using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Learning.Models
{
    /// <summary>
    /// One page of learning results; a null next page means there are no more pages.
    /// </summary>
    public class LearningResources
    {
        [JsonProperty(PropertyName = "title")]
        public string Title;

        [JsonProperty(PropertyName = "path")]
        public string Path;

        [JsonProperty(PropertyName = "page")]
        public int Page;

        [JsonProperty(PropertyName = "value")]
        public List<LearningResource> Value;

        [JsonProperty(PropertyName = "nextPage")]
        public int? NextPage;
    }
}
