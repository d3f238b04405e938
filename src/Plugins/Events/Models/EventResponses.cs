/*
 * One page of results from the events service. FutureEventCardStream builds cards from Value, uses
 * Title and Path for the contributing message card and treats a null NextPage as the last page.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class EventResponses
    {
        [JsonProperty(PropertyName = "title")]
        public string Title;

        [JsonProperty(PropertyName = "path")]
        public string Path;

        [JsonProperty(PropertyName = "page")]
        public int Page;

        [JsonProperty(PropertyName = "value")]
        public List<EventResponse> Value;

        [JsonProperty(PropertyName = "nextPage")]
        public int? NextPage;
    }
}
