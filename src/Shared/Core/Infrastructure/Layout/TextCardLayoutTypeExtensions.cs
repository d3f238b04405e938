/*
 * Converts a layout type name to TextCardLayoutType with a case-sensitive Enum.TryParse, and
 * throws ArgumentException naming the parameter when the string matches no value.
 */
using System;

namespace Shared.Core.Infrastructure.Layout
{
    public class TextCardLayoutTypeExtensions
    {
        public static TextCardLayoutType Create(string layoutType)
        {
            if (!Enum.TryParse<TextCardLayoutType>(layoutType, out var type))
            {
                throw new ArgumentException($"Invalid text card layout type '{layoutType}'", nameof(layoutType));
            }
            else
            {
                return type;
            }
        }
    }
}
