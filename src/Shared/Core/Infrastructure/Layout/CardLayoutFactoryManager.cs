using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Builds a page's streams and card layout from the page definitions in DefaultLayout.json.
    /// A page lists its streams by the creation type name that their factory is registered under;
    /// the layouts give, for each layout type, the sections and the stream that fills each.
    /// </summary>
    public class CardLayoutFactoryManager
    {
        private readonly JObject definitions;

        public CardLayoutFactoryManager()
        {
            using (var stream = typeof(AssetPaths).Assembly.GetManifestResourceStream(AssetPaths.DefaultLayoutAssetPath))
            using (var reader = new StreamReader(stream))
            {
                definitions = JObject.Parse(reader.ReadToEnd());
            }

            PlacementBehaviourConverter.RegisterCreationType("FeaturedFirst", typeof(FeaturedFirstPlacementBehaviourFactory));
        }

        public CreationTypeConverter<ICardStreamWithBehavioursFactory> CardStreamFactoryConverter { get; } = new CreationTypeConverter<ICardStreamWithBehavioursFactory>();

        public CreationTypeConverter<IPlacementBehaviourFactory> PlacementBehaviourConverter { get; } = new CreationTypeConverter<IPlacementBehaviourFactory>();

        public CardStreams BuildStreams(string pageName, CardLayoutStyleInfo info, Random random)
        {
            var serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { CardStreamFactoryConverter, PlacementBehaviourConverter } });
            var streams = new CardStreams();
            foreach (var definition in Page(pageName)["Streams"] ?? new JArray())
            {
                definition.ToObject<ICardStreamWithBehavioursFactory>(serializer).CreateCardStream(random, streams);
            }

            return streams;
        }

        public CardLayout BuildCardLayout(string pageName, CardLayoutStyleInfo info, CardStreams streams, Random random)
        {
            var page = Page(pageName);
            var layout = new CardLayout(info.NumOfColumns);
            var firstStream = page["Streams"]?.FirstOrDefault()?.Value<string>("UniqueName");
            var sections = (page["Layouts"] ?? definitions["Layouts"])?[info.LayoutType]
                ?? throw new LayoutException($"No sections for layout type '{info.LayoutType}'");
            foreach (var definition in sections)
            {
                var stream = streams.GetStream<ICardStream>(definition.Value<string>("Stream") ?? firstStream ?? string.Empty);
                if (stream == null)
                {
                    continue;
                }

                var maxNumRows = definition.Value<int?>("MaxNumRows") ?? 0;
                var type = definition.Value<string>("Type");
                if (type != nameof(TwoColumnStandardSection))
                {
                    throw new LayoutException($"Unknown section type '{type}'");
                }

                var section = new TwoColumnStandardSection(stream, maxNumRows, random);
                if (Enum.TryParse<CardSizes>(definition.Value<string>("UniformCardSize"), out var uniformSize))
                {
                    section.UniformCardSize = uniformSize;
                }

                layout.AddSection(section, stream);
            }

            return layout;
        }

        private JToken Page(string pageName)
        {
            return definitions["Pages"]?[pageName] ?? throw new LayoutException($"No page '{pageName}' in {AssetPaths.DefaultLayoutAssetPath}");
        }
    }

    /// <summary>
    /// Reads an object whose "Type" names a registered creation type, and fills it from the rest.
    /// </summary>
    public class CreationTypeConverter<T> : JsonConverter
    {
        private readonly Dictionary<string, Type> creationTypes = new Dictionary<string, Type>();

        public void RegisterCreationType(string name, Type type)
        {
            creationTypes[name] = type;
        }

        public override bool CanConvert(Type objectType) => objectType == typeof(T);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var item = JObject.Load(reader);
            var name = item.Value<string>("Type");
            if (name == null || !creationTypes.TryGetValue(name, out var type))
            {
                throw new LayoutException($"No {typeof(T).Name} registered as '{name}'");
            }

            var value = Activator.CreateInstance(type);
            item.Remove("Type");
            serializer.Populate(item.CreateReader(), value);
            return value;
        }

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }
}
