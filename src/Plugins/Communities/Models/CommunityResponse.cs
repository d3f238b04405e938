/*
 * Deserializes each community entry into a concrete subtype chosen by its type field. The base
 * class holds the fields shared by communities and collections, and the attached converter creates
 * the subtype first and then fills it from the same JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Plugins.Communities.Models
{
    [JsonConverter(typeof(CommunityResponseConverter))]
    public abstract class CommunityResponse
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("excerpt")]
        public string Excerpt { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Read as an int; at 1,000,000,000 or more the card stream shows the item with the
        /// featured card type.
        /// </summary>
        [JsonProperty("heat")]
        public int Heat { get; set; }

        [JsonProperty("sourceUrl")]
        public string SourceUrl { get; set; }

        [JsonProperty("webUrl")]
        public string WebUrl { get; set; }

        [JsonProperty("provider")]
        public CommunityProvider Provider { get; set; }

        [JsonProperty("topics")]
        public List<string> Topics { get; set; }

        [JsonProperty("images")]
        public List<CommunityImage> Images { get; set; }

        [JsonProperty("featuredMessage")]
        public string FeaturedMessage { get; set; }
    }

    internal class CommunityResponseConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(CommunityResponse).IsAssignableFrom(objectType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole token is buffered so its type can be checked before the object is
            // populated from a fresh reader over it.
            var data = JToken.ReadFrom(reader);
            CommunityResponse response;
            // Only the exact lowercase value "collection" yields a collection; any other type
            // string, or none, becomes a Community.
            if (data["type"]?.ToString() == "collection")
            {
                response = new CommunityCollection();
            }
            else
            {
                response = new Community();
            }
            // Populate fills the instance already created, so the converter is not entered again
            // for it.
            serializer.Populate(data.CreateReader(), response);
            return response;
        }

        /// <summary>
        /// Writing is unsupported: serializing any CommunityResponse through this converter throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }
}
