using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Learning.Models
{
    /// <summary>
    /// A learning item as the service sends it; the converter picks a module or a path from its
    /// "type".
    /// </summary>
    [JsonConverter(typeof(LearningResourceConverter))]
    public class LearningResource
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("excerpt")]
        public string Excerpt { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("heat")]
        public int Heat { get; set; }

        [JsonProperty("sourceUrl")]
        public string SourceUrl { get; set; }

        [JsonProperty("webUrl")]
        public string WebUrl { get; set; }

        [JsonProperty("provider")]
        public LearningProvider Provider { get; set; }

        [JsonProperty("images")]
        public List<LearningImage> Images { get; set; }

        [JsonProperty("topics")]
        public List<string> Topics { get; set; }

        [JsonProperty("featuredMessage")]
        public string FeaturedMessage { get; set; }
    }

    /// <summary>
    /// A single course or module.
    /// </summary>
    public class LearningModule : LearningResource
    {
    }

    /// <summary>
    /// A learning path: a collection of learning items.
    /// </summary>
    public class LearningPath : LearningResource
    {
        public LearningPath()
        {
            Type = "collection";
        }

        [JsonProperty("size")]
        public int Size { get; set; }

        [JsonProperty("topItems")]
        public List<LearningResource> TopItems { get; set; }
    }
}
