/*
 * Describes one node of a configuration tree and turns it into a typed configuration item. A node
 * has a type tag, an optional key, one slot for each scalar kind and an array of child nodes.
 * CreateConfigurationItem picks the item class from Type alone. Bool, Int32 and String nodes wrap
 * the matching value field and ignore the other fields. Dictionary and List nodes are passed whole
 * to their own ParseItem methods, which receive the children too.
 */
using Shared.Core.Infrastructure.Exceptions;
using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.Infrastructure.Configuration
{
    // The BinaryConfigurationFileItem class is used to deserialize the configuration file contents
    public class BinaryConfigurationFileItem
    {
        /// <summary>
        /// Key and StringValue start empty rather than null, but an object initializer runs after
        /// this body and can set them back to null. ChildItems is left null.
        /// </summary>
        public BinaryConfigurationFileItem() // default constructor
        {
            this.Key = string.Empty;
            this.StringValue = string.Empty;
        }

        // public properties have to be settable for deserialization
        public ItemType Type { get; set; }
        public string Key { get; set; }
        public bool HasKey { get; set; }
        public string StringValue { get; set; }
        public int Int32Value { get; set; }
        public bool BoolValue { get; set; }
        public bool IsCollection { get { return this.Type == ItemType.Dictionary || this.Type == ItemType.List; } }

        public BinaryConfigurationFileItem[] ChildItems { get; set; }

        public static object CreateConfigurationItem(BinaryConfigurationFileItem fileItem)
        {
            object item = null;
            if (fileItem == null)
            {
                throw new PlatformException(PlatformExceptionCode.InvalidConfigurationFile);
            }
            switch (fileItem.Type)
            {
                case ItemType.Bool:
                    item = new BooleanConfigurationItem(fileItem.BoolValue);
                    break;

                case ItemType.Dictionary:
                    item = DictionaryConfigurationItem.ParseItem(fileItem);
                    break;

                case ItemType.Int32:
                    item = new Int32ConfigurationItem(fileItem.Int32Value);
                    break;

                case ItemType.List:
                    item = ListConfigurationItem.ParseItem(fileItem);
                    break;

                case ItemType.String:
                    item = new StringConfigurationItem(fileItem.StringValue);
                    break;

                // A null node throws, but an unrecognised Type is only logged at error level, and
                // the method then returns null.
                default:
                    Logger.Instance.LogMessage(nameof(Configuration), LoggingLevel.Error, $"{nameof(Configuration)} error: Unknown configuration item: {fileItem.Type.ToString()}");
                    break;
            }
            return item;
        }
    }
}
