using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Infrastructure
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
