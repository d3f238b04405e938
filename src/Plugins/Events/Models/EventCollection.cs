/*
 * A group of events whose TopItems are themselves EventResponse values, so each may be an event or
 * a further collection.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Plugins.Events.Models
{
    public class EventCollection : EventResponse
    {
        public EventCollection()
        {
            // Preset for instances made in code; populating from JSON can overwrite it.
            this.Type = "collection";
        }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("size")]
        public int Size { get; set; }

        [JsonProperty("topItems")]
        public List<EventResponse> TopItems { get; set; }
    }
}
