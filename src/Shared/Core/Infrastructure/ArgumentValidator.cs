using System;

namespace Shared.Core.Infrastructure
{
    public static class ArgumentValidator
    {
        public static void ValidateNull(string name, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
