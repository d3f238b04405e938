/*
 * Text-only card layout style that picks a layout type and a column count from the current screen
 * width in dp. GetCurrentStyleInfo reads the screen on every call, so its result follows width
 * changes. It returns a new CardLayoutStyleInfo whose approximate column width is the screen width
 * divided by the chosen column count.
 */
using System;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Screen;

namespace Shared.Core.Infrastructure.Layout
{
    public class TextCardLayoutStyle : ICardLayoutStyle
    {
        // Constants used to keep the number of columns consistent when working
        // on iPads
        private const int MinTwoColumnWideWidthDp = 350;
        private const int MinFourColumnUltraSlimWidthDp = 590;
        private const int MinFourColumnSlimWidthDp = 725;
        private const int MinFourColumnWideWidthDp = 900;

        private readonly IStrings strings;

        private readonly IScreen screen;

        public TextCardLayoutStyle(IStrings strings, IScreen screen)
        {
            this.strings = strings;
            this.screen = screen;
        }

        /// <summary>
        /// The same name is passed into the CardLayoutStyleInfo built below, and AbstractCardLookup
        /// compares against it to skip first-row full-bleed margins for this style.
        /// </summary>
        public string StyleName => "TextCardLayoutStyle";

        public string DisplayName => this.strings.GetString("LayoutTextOnly");

        public CardLayoutStyleInfo GetCurrentStyleInfo()
        {
            string layoutType;

            var widthDp = this.screen.WidthDip;
            // Every branch below sets this to 2 or 4, so the division on the return line never
            // divides by zero.
            var numOfColumns = 0;

            // Width bands, in dp: below 350 is slim two-column, below 590 wide two-column, below
            // 725 ultra-slim four-column, below 900 slim four-column, and everything else wide
            // four-column.
            if (widthDp < MinTwoColumnWideWidthDp)
            {
                layoutType = TextCardLayoutType.TwoColumnSlim.ToString();
                numOfColumns = 2;
            }
            else if (widthDp < MinFourColumnUltraSlimWidthDp)
            {
                layoutType = TextCardLayoutType.TwoColumnWide.ToString();
                numOfColumns = 2;
            }
            else if (widthDp < MinFourColumnSlimWidthDp)
            {
                layoutType = TextCardLayoutType.FourColumnUltraSlim.ToString();
                numOfColumns = 4;
            }
            else if (widthDp < MinFourColumnWideWidthDp)
            {
                layoutType = TextCardLayoutType.FourColumnSlim.ToString();
                numOfColumns = 4;
            }
            else
            {
                layoutType = TextCardLayoutType.FourColumnWide.ToString();
                numOfColumns = 4;
            }

            // Example: a 700 dp screen falls in the 590 to 725 band, giving FourColumnUltraSlim
            // with 4 columns and an approximate column width of 700 / 4 = 175 dp.
            return new CardLayoutStyleInfo("TextCardLayoutStyle", layoutType, numOfColumns, (int) Math.Round(this.screen.WidthDip/numOfColumns));
        }
    }
}
