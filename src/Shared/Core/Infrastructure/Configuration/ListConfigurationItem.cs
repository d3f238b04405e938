using System.Collections.Generic;
using Shared.Core.Infrastructure.Exceptions;

namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// An ordered list of typed configuration items.
    /// </summary>
    public sealed class ListConfigurationItem : List<object>
    {
        public static ListConfigurationItem ParseItem(BinaryConfigurationFileItem fileItem)
        {
            if (fileItem == null || fileItem.Type != ItemType.List)
            {
                throw new PlatformException(PlatformExceptionCode.InvalidConfigurationFile);
            }

            var list = new ListConfigurationItem();
            foreach (var child in fileItem.ChildItems ?? new BinaryConfigurationFileItem[0])
            {
                list.Add(BinaryConfigurationFileItem.CreateConfigurationItem(child));
            }

            return list;
        }
    }
}
