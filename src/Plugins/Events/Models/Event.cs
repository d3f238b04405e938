/*
 * A single event read from JSON. EventResponseConverter creates it for conference, meetup, missing
 * or unknown types, and BaseEventCardStream turns its dates and location into the card
 * description.
 */
using System;
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class Event : EventResponse
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "startDateTime")]
        public DateTime StartDateTime { get; set; }

        [JsonProperty(PropertyName = "endDateTime")]
        public DateTime EndDateTime { get; set; }

        [JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        [JsonProperty(PropertyName = "website")]
        public string Website { get; set; }
    }
}
