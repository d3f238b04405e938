/*
 * Deserializes EventResponse JSON into the subclass named by its type field. ReadJson loads the
 * whole object as a token first, because the type must be read before an instance can be chosen.
 * The serializer then fills that instance from a fresh reader over the same token.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Plugins.Events.Models
{
    class EventResponseConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(EventResponse).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null stays null; BaseEventCardStream filters out such entries.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JToken item = JToken.ReadFrom(reader);

            // An item without a "type" field is taken as an event.
            string type = item["type"]?.ToString();

            EventResponse eventResponse;

            switch (type)
            {
                case "collection":
                    eventResponse = new EventCollection();
                    break;
                case "conference":
                case "meetup":
                // conference and meetup fall through to Event, as does any unknown type.
                default:
                    eventResponse = new Event();
                    break;
            }

            serializer.Populate(item.CreateReader(), eventResponse);

            return eventResponse;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing is not supported; serializing these types through this converter throws.
            throw new NotSupportedException();
        }
    }
}
