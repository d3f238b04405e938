/*
 * JSON shape of a community provider. The card streams read its name and first image, giving the
 * icon 16 by 16 when sizes are absent; publishers nest the same shape.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Communities.Models
{
    public class CommunityProvider
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "domain")]
        public string Domain { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<CommunityImage> Images { get; set; }

        [JsonProperty(PropertyName = "publishers")]
        public List<CommunityProvider> Publishers { get; set; }
    }
}
