using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Core.Models
{
    /// <summary>
    /// A topic of the content service, with the services that carry it.
    /// </summary>
    public class Topic
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("services")]
        public List<TopicService> Services { get; set; }
    }

    public class TopicService
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
