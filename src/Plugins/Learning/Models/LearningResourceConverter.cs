using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Plugins.Learning.Models
{
    internal class LearningResourceConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(LearningResource).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken jToken = JToken.ReadFrom(reader);
            LearningResource resource = jToken["type"]?.ToString() == "collection" ? new LearningPath() : (LearningResource)new LearningModule();
            serializer.Populate(jToken.CreateReader(), resource);
            return resource;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
