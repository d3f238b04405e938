/*
 * One page of community results. Title and Path feed the contributing message card, and a null
 * NextPage tells the streams that no further page exists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Communities.Models
{
    public class CommunityResponses
    {
        [JsonProperty(PropertyName = "title")]
        public string Title;

        [JsonProperty(PropertyName = "path")]
        public string Path;

        [JsonProperty(PropertyName = "page")]
        public int Page;

        [JsonProperty(PropertyName = "value")]
        public List<CommunityResponse> Value;

        [JsonProperty(PropertyName = "nextPage")]
        public int? NextPage;
    }
}
