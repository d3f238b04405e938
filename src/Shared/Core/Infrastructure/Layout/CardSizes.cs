using System;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Card sizes as columns x rows; flags, so a set of allowed sizes is one value.
    /// </summary>
    [Flags]
    public enum CardSizes
    {
        None = 0,
        Size1x1 = 1,
        Size1x2 = 2,
        Size2x1 = 4,
        Size2x2 = 8
    }

    public static class CardSizesExtensions
    {
        public static int Width(this CardSizes size) => size == CardSizes.Size2x1 || size == CardSizes.Size2x2 ? 2 : 1;

        public static int Height(this CardSizes size) => size == CardSizes.Size1x2 || size == CardSizes.Size2x2 ? 2 : 1;

        /// <summary>
        /// The single sizes that a set holds, largest first.
        /// </summary>
        public static CardSizes[] Split(this CardSizes sizes)
        {
            return Array.FindAll(new[] { CardSizes.Size2x2, CardSizes.Size2x1, CardSizes.Size1x2, CardSizes.Size1x1 }, s => (sizes & s) != 0);
        }
    }
}
