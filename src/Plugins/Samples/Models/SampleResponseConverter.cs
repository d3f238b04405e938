using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Plugins.Samples.Models
{
    /// <summary>
    /// Sample response converter.
    /// </summary>
    internal class SampleResponseConverter : JsonConverter
    {
        /// <inheritdoc />
        public override bool CanConvert(Type objectType)
        {
            return typeof(SampleResponse).IsAssignableFrom(objectType);
        }

        /// <inheritdoc />
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken jToken = JToken.ReadFrom(reader);
            SampleResponse sampleResponse;

            // Only the exact value "collection" selects a collection; any other value becomes a
            // Sample, as does a missing "type" property.
            if (jToken["type"]?.ToString() == "collection")
            {
                sampleResponse = new SampleCollection();
            }
            else
            {
                sampleResponse = new Sample();
            }

            // The object is populated from a fresh reader over the buffered token, so the reader
            // handed to this method is not read a second time.
            serializer.Populate(jToken.CreateReader(), sampleResponse);
            return sampleResponse;
        }

        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // These models are only read from the service and are never serialized back.
            throw new NotSupportedException();
        }
    }
}
