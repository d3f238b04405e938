/*
 * Source of an event; its name and first image become the card attribution. Publishers nests
 * further providers of the same type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class EventProvider
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "domain")]
        public string Domain { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<EventImage> Images { get; set; }

        [JsonProperty(PropertyName = "publishers")]
        public List<EventProvider> Publishers { get; set; }
    }
}
