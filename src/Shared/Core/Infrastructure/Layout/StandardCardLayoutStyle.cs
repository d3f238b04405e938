using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Screen;
using System;

namespace Shared.Core.Infrastructure.Layout
{
    public class StandardCardLayoutStyle : ICardLayoutStyle
    {
        // Dimensions used to keep layout at 6-columns on 12" screens at desktop Safari 
        // browser sizes.  On 10" screens or desktop Safari at its minimum width
        // we should use the 4-column layout.
        private const int MinTabletSixColumnWidthDp = 950;

        private readonly IStrings strings;

        private readonly IScreen screen;

        public StandardCardLayoutStyle(IStrings strings, IScreen screen)
        {
            this.strings = strings;
            this.screen = screen;
        }

        public string StyleName => "StandardCardLayoutStyle";

        public string DisplayName => this.strings.GetString("LayoutDefault");

        public CardLayoutStyleInfo GetCurrentStyleInfo()
        {
            string layoutType;
            int numOfColumns = 0;
            int approximateColumnWidthDip = 0;

            // Determine how many columns to display based on device width.
            if (!this.screen.IsTablet)
            {
                layoutType = StandardCardLayoutType.MobileTwoColumns.ToString();
                numOfColumns = 2;
                // WidthDip / numOfColumns is rounded. For example, a width of 411 over 2 columns
                // gives 206.
                approximateColumnWidthDip = (int)Math.Round(this.screen.WidthDip / numOfColumns);
            }
            else if (this.screen.WidthDip < MinTabletSixColumnWidthDp)
            {
                // Tablets narrower than 950dp get four columns; wider ones get six.
                layoutType = StandardCardLayoutType.TabletFourColumns.ToString();
                numOfColumns = 4;
                approximateColumnWidthDip = (int)Math.Round(this.screen.WidthDip / numOfColumns);
            }
            else
            {
                layoutType = StandardCardLayoutType.TabletSixColumns.ToString();
                numOfColumns = 6;
                approximateColumnWidthDip = (int)Math.Round(this.screen.WidthDip / numOfColumns);
            }

            // StyleName here must match the one in CardLayoutStyleManager, which looks styles up
            // by name.
            return new CardLayoutStyleInfo("StandardCardLayoutStyle", layoutType, numOfColumns, approximateColumnWidthDip);
        }
    }
}
