// Part of the Android stand-in: the app's resources, named by its Resource class (as aapt makes
// it) and read from its res folder (layout, menu, values/strings.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Hosting
{
    public static class ResourceTable
    {
        private static readonly Dictionary<(string type, string name), int> ids = new Dictionary<(string, string), int>();
        private static readonly Dictionary<(string type, int id), string> names = new Dictionary<(string, int), string>();
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private static string resourceDirectory;

        public static void Load(Assembly app, string resDirectory)
        {
            ids.Clear();
            names.Clear();
            strings.Clear();
            resourceDirectory = resDirectory;
            var resource = app.GetType("Resource") ?? throw new InvalidOperationException("The app has no Resource class");
            foreach (var kind in resource.GetNestedTypes())
            {
                var type = kind.Name.ToLowerInvariant();
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    ids[(type, field.Name)] = id;
                    names[(type, id)] = field.Name;
                }
            }

            var values = Path.Combine(resDirectory, "values", "strings.xml");
            if (File.Exists(values))
            {
                foreach (var element in XDocument.Load(values).Root.Elements("string"))
                {
                    strings[(string)element.Attribute("name")] = element.Value.Replace("\\'", "'").Replace("\\n", "\n");
                }
            }
        }

        public static int IdOf(string type, string name) => ids.TryGetValue((type, name), out var id) ? id : 0;

        public static string NameOf(string type, int id) => names.TryGetValue((type, id), out var name) ? name : null;

        public static string FilePath(string type, int id)
        {
            var name = NameOf(type, id) ?? throw new InvalidOperationException($"No {type} resource {id}");
            return Path.Combine(resourceDirectory, type, name + ".xml");
        }

        public static string GetString(int id)
        {
            var name = NameOf("string", id);
            return name != null && strings.TryGetValue(name, out var value) ? value : throw new InvalidOperationException("No string resource " + id);
        }

        /// <summary>
        /// An attribute value: @string/name gives that string, anything else itself.
        /// </summary>
        public static string Resolve(string value)
        {
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal))
            {
                return strings.TryGetValue(value.Substring(8), out var text) ? text : value;
            }

            return value;
        }
    }
}
