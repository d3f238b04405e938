using System;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Lookup table to find card info at specific position indices for a grid layout.
    /// This class must be implemented by the grid that the cards are to be laid out on.
    /// </summary>
    public class AbstractCardLookup : ICardLookup
    {
        /// <summary>
        /// Layout that contains the cards
        /// </summary>
        public AbstractLayout Layout { get; set; }

        /// <summary>
        /// The width (in pixels) of the margins to use when
        /// laying out cards that use the full width of the 
        /// grid layout (this is usually equal to the left and right margins)
        ///
        /// This value is the default margin for all other cards, which
        /// use 1/5th this value for their margin on any side that is not
        /// the full bleed column's edge
        /// </summary>
        public int BaseMarginPx { get; set; }

        /// <summary>
        /// Left margin space in Pixels (beyond the base margin value)
        /// </summary>
        public int LeftMarginPx { get; set; }

        /// <summary>
        /// Top margin space in Pixels (beyond the base margin value)
        /// </summary>
        public int TopMarginPx { get; set; }

        /// <summary>
        /// Right margin space in Pixels (beyond the base margin value)
        /// </summary>
        public int RightMarginPx { get; set; }

        /// <summary>
        /// Bottom margin space in Pixels (beyond the base margin value)
        /// </summary>
        public int BottomMarginPx { get; set; }

        /// <summary>
        /// Should the first row of cards use a full bleed margin
        /// (as indicated by values determined on construction that are
        /// specific to certain layout types)
        /// </summary>
        public bool UseFirstRowFullBleedMargins { get; private set; }

        /// <summary>
        /// Specific information about the layout style this lookup is being used
        /// to layout a grid with.
        /// </summary>
        public CardLayoutStyleInfo LayoutStyleInfo { get; set; }

        /// <summary>
        /// Returns information to support layout of a card at a specific position index
        /// </summary>
        public GridCardInfo GetCardInfo(int position)
        {
            // Out-of-range positions and a missing layout give null, which callers treat as an
            // invalid item.
            if (Layout != null && position >= 0 && position < Layout.NumCards)
            {
                var item = Layout.GetCardAt(position);
                // Assumes every placed card carries an IContentCardViewModel; any other type
                // throws InvalidCastException.
                var cardVM = (Core.ViewModels.Content.IContentCardViewModel)item.Card;

                // Height and width go in as row and column spans; the view model's unit sizes set
                // the aspect ratio.
                return new GridCardInfo(position, item.RowIndex, item.ColumnIndex, item.Height, item.Width,
                    cardVM.UnitWidth, cardVM.UnitHeight);
            }

            return null;
        }

        /// <summary>
        /// Returns the number of columns in the grid
        /// </summary>
        public int GetNumColumns()
        {
            return Layout?.NumColumns ?? 0;
        }

        /// <summary>
        /// Returns the number of rows needed to contain the grid's content
        /// </summary>
        public int GetNumRows()
        {
            // Row count is the highest occupied index plus one; a null layout gives 0.
            return Layout?.GetMaxOccupiedRowIndex() + 1 ?? 0;
        }

        /// <summary>
        /// Returns the number of cards in the grid
        /// </summary>
        public int GetNumCards()
        {
            return Layout?.NumCards ?? 0;
        }

        /// <summary>
        /// Returns the layout padding values to use in pixels 
        /// </summary>
        /// <param name="layoutWidthPx"></param>
        /// <param name="layoutHeightPx"></param>
        /// <param name="layoutWidthDp"></param>
        /// <param name="layoutHeightDp"></param>
        /// <returns>The layout padding values in the order {left, top, right, bottom}</returns>
        public (int, int, int, int) GetLayoutPaddingPx(int layoutWidthPx, int layoutHeightPx, int layoutWidthDp, int layoutHeightDp)
        {
            if (Layout == null)
                return (0, 0, 0, 0);

            // Each side's padding is the base margin plus that side's extra margin.
            var leftPadding = BaseMarginPx + LeftMarginPx;
            var topPadding = BaseMarginPx + TopMarginPx;
            var rightPadding = BaseMarginPx + RightMarginPx;
            var bottomPadding = BaseMarginPx + BottomMarginPx;

            return (leftPadding, topPadding, rightPadding, bottomPadding);
        }

        /// <summary>
        /// Returns the margin values to use for a specific card in pixels 
        /// </summary>
        /// <param name="position">Index of the card position to look for info for</param>
        /// <param name="layoutWidthPx">Width of the layout in pixels</param>
        /// <param name="layoutHeightPx">Height of the layout in pixels</param>
        /// <param name="layoutWidthDp">Width of the layout in DIPs</param>
        /// <param name="layoutHeightDp">Height of the layout in DIPs</param>
        /// <returns>The card's margin values in the order {left, top, right, bottom}</returns>
        public (int, int, int, int) GetCardMarginPx(int position, int layoutWidthPx, int layoutHeightPx, int layoutWidthDp, int layoutHeightDp)
        {
            if (Layout == null)
                return (0, 0, 0, 0);

            // Every side starts at the base margin; only first-row full-bleed cards change it.
            var defalutMarginInPx = BaseMarginPx;
            var leftMargin = defalutMarginInPx;
            var topMargin = defalutMarginInPx;
            var rightMargin = defalutMarginInPx;
            var bottomMargin = defalutMarginInPx;

            var card = Layout.GetCardAt(position);


            if(UseFullBleedMargin(card))
            {
                // A negative margin pulls the card outward into the layout padding so its image
                // runs to the edge.
                topMargin = -BaseMarginPx;
                if (card.ColumnIndex == 0)
                {
                    leftMargin = -BaseMarginPx;
                }
                else
                {
                    // Inner edges between full-bleed cards use a fifth of the base margin. For
                    // example, a base of 20px gives 4px, rounded down by integer division.
                    leftMargin = BaseMarginPx / 5;
                }

                // The card touches the right edge when its last column is the grid's final column.
                if(card.ColumnIndex + card.Width == Layout.NumColumns)
                {
                    rightMargin = -BaseMarginPx;
                }
                else
                {
                    rightMargin = BaseMarginPx / 5;
                }
            }

            return (leftMargin, topMargin, rightMargin, bottomMargin);
        }

        /// <summary>
        /// Full bleed applies only to row 0, only when the flag is set, and never to the text-only
        /// style.
        /// </summary>
        private bool UseFullBleedMargin(AbstractCard card)
        {
            // force cards in the first row to use the full bleed image margin
            return UseFirstRowFullBleedMargins && LayoutStyleInfo != null && LayoutStyleInfo.StyleName != "TextCardLayoutStyle" && card.RowIndex == 0;
        }
    }
}
