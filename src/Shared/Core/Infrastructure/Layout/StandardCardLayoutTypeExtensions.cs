using System;

namespace Shared.Core.Infrastructure.Layout
{
    public static class StandardCardLayoutTypeExtensions
    {
        /// <summary>
        /// Returns whether the given card layout type is the mobile one
        /// </summary>
        /// <param name="layoutType">Card layout type from StandardCardLayoutType</param>
        /// <returns>Boolean that represents whether layout type is mobile or not</returns>
        public static bool IsMobileLayout(this StandardCardLayoutType layoutType)
        {
            return layoutType == StandardCardLayoutType.MobileTwoColumns;
        }

        /// <summary>
        /// Returns whether the given card layout type is the tablet one
        /// </summary>
        /// <param name="layoutType">Card layout type from StandardCardLayoutType</param>
        /// <returns>Boolean that represents whether layout type is tablet or not</returns>
        public static bool IsTabletLayout(this StandardCardLayoutType layoutType)
        {
            // Any value other than MobileTwoColumns counts as tablet, including undefined enum
            // values.
            return !layoutType.IsMobileLayout();
        }

        /// <summary>
        /// Returns the number of columns for a given layout style string
        /// </summary>
        /// <param name="layoutType">Card layout type from StandardCardLayoutType</param>
        /// <returns>Number of columns based on given card layout type</returns>
        public static int GetNumColumnsForLayoutType(this StandardCardLayoutType layoutType)
        {
            switch (layoutType)
            {
                case StandardCardLayoutType.MobileTwoColumns:
                    return 2;
                case StandardCardLayoutType.TabletFourColumns:
                    return 4;
                case StandardCardLayoutType.TabletSixColumns:
                    return 6;
                default:
                    // Unknown values fall back to four columns.
                    return 4;
            }
        }

        /// <summary>
        /// Converts a string to its corresponding StandardCardLayoutType value.
        /// </summary>
        /// <param name="layoutType">The layout type to make an enum out of</param>
        /// <returns>The StandardCardLayoutType value corresponding to the string</returns>
        /// <exception cref="ArgumentException">ArgumentException is thrown when the string is not a valid layout type</exception>
        public static StandardCardLayoutType Create(string layoutType)
        {
            // Enum.TryParse is case-sensitive here and also accepts numeric strings, including
            // ones that are not defined members.
            if (!Enum.TryParse<StandardCardLayoutType>(layoutType, out var type))
            {
                throw new ArgumentException($"Invalid layout type '{layoutType}'", nameof(layoutType));
            }
            else
            {
                return type;
            }
        }
    }
}
