using System;

namespace Shared.Core.Infrastructure.Layout
{
    public class LayoutException : Exception
    {
        public LayoutException(string message) : base(message)
        {
        }
    }
}
