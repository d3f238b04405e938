using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Learning.Models
{
    public class LearningProvider
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<LearningImage> Images { get; set; }
    }
}
