using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Contains information about how a card should be laid out within a grid
    /// </summary>
    public class GridCardInfo
    {
        /// <summary>
        /// Constructs a new instance of GridCardLayoutInfo
        /// </summary>
        /// <param name="position">The index of this item in the grid</param>
        /// <param name="rowIndex">The grid row index</param>
        /// <param name="columnIndex">The grid column index</param>
        /// <param name="rowSpan">The number of grid rows this item spans</param>
        /// <param name="columnSpan">The number of grid columns this item spans</param>
        /// <param name="width">The minimum width of the grid column if this card was a
        /// regular card (aspect ratio 1:1). Used as an alternative to a 1:1 ratio when
        /// height is equal to width but width is greater than 1</param>
        /// <param name="height">The minimum height of the grid row if this card was a 
        /// regular card (aspect ratio 1:1). Applied when the card's width and height
        /// are equal to 1</param>
        public GridCardInfo(int position, int rowIndex, int columnIndex, int rowSpan, int columnSpan, int width, int height)
        {
            Position = position;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            RowSpan = rowSpan;
            ColumnSpan = columnSpan;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The item's index in the grid
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// The initial row the item should start on
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// The initial column the item should start on
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// The number of rows the item spans
        /// </summary>
        public int RowSpan { get; set; }

        /// <summary>
        /// The number of columns the item spans
        /// </summary>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// The minimum width of the grid column if this card was a
        /// regular card (aspect ratio 1:1). Used as an alternative to a 1:1 ratio when
        /// height is equal to width but width is greater than 1
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The minimum height of the grid row if this card was a
        /// regular card (aspect ratio 1:1)
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Performs an equality check between GridCardLayoutInfo objects
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        public override bool Equals(object obj)
        {
            var objAsInfo = obj as GridCardInfo;
            if (objAsInfo == null)
            {
                return false;
            }

            // Two infos are equal only when all seven fields match.
            return Position == objAsInfo.Position &&
                RowIndex == objAsInfo.RowIndex &&
                ColumnIndex == objAsInfo.ColumnIndex &&
                RowSpan == objAsInfo.RowSpan &&
                ColumnSpan == objAsInfo.ColumnSpan &&
                Width == objAsInfo.Width &&
                Height == objAsInfo.Height;
        }

        /// <summary>
        /// Returns the hash code for a GridCardLayoutInfo object
        /// </summary>
        public override int GetHashCode()
        {
            // Standard 17/23 combination of the fields; overflow wraps silently in an unchecked
            // context, which is harmless for a hash.
            var nonzeroPrimeMagicNum = 17;
            var m = 23;
            var hash = nonzeroPrimeMagicNum;

            hash = hash * m + Position.GetHashCode();
            hash = hash * m + RowIndex.GetHashCode();
            hash = hash * m + ColumnIndex.GetHashCode();
            hash = hash * m + RowSpan.GetHashCode();
            hash = hash * m + ColumnSpan.GetHashCode();
            hash = hash * m + Width.GetHashCode();
            hash = hash * m + Height.GetHashCode();

            return hash;
        }
    }

    /// <summary>
    /// Caches pixel geometry for the grid: column offsets, row heights and offsets, and which card
    /// holds each cell.
    /// </summary>
    public class CardGridLayoutState
    {
        private const int InitialRowsCapacity = 32;
        private const int InitialColumnPositionOffsetsCapacity = 5;
        private const int InitialCellPositionsCapacity = 128;

        /// <summary>
        /// The number of rows in the grid
        /// </summary>
        public int MaxNumRows { get; private set; }

        /// <summary>
        /// The number of columns in the grid
        /// </summary>
        public int MaxNumColumns { get; private set; }

        /// <summary>
        /// The number of cards in the grid
        /// </summary>
        public int MaxNumCards { get; private set; }

        /// <summary>
        /// Represents the heights of all the rows in the grid.
        /// Takes the maximum value of all the cells in a certain row
        /// as the value.
        /// </summary>
        public List<int> RowHeights { get; private set; } = new List<int>(InitialRowsCapacity);

        /// <summary>
        /// Represents the top-most point in pixels of the row
        /// </summary>
        public List<int> RowPositionOffsets { get; private set; } = new List<int>(InitialRowsCapacity);

        /// <summary>
        /// Represents the left-most point in pixels of the column
        /// </summary>
        public List<int> ColumnPositionOffsets { get; private set; } = new List<int>(InitialColumnPositionOffsetsCapacity);

        /// <summary>
        /// Caches the cell positions that cards lie in.
        /// Cell positions refer to individual grid cells that escape the layout
        /// of the cards in a scrollable grid.
        /// </summary>
        public List<int> CellPositions { get; private set; } = new List<int>(InitialCellPositionsCapacity);

        /// <summary>
        /// The layout pass cached width value in pixels
        /// If width is set to double.positiveInfinity, it uses the max number of columns and the minimum
        /// column width in pixels to calculate the value
        /// </summary>
        public int CachedWidthPx { get; private set; }

        /// <summary>
        /// The layout pass cached height value in pixels
        /// </summary>
        public int CachedHeightPx { get; private set; }

        /// <summary>
        /// The layout pass cached width value in density-independent-pixels
        /// </summary>
        public int CachedWidthDp { get; private set; }

        /// <summary>
        /// The layout pass cached height value in density-independent-pixels
        /// </summary>
        public int CachedHeightDp { get; private set; }

        /// <summary>
        /// The left padding of this layout, in pixels
        /// </summary>
        public int LeftLayoutPadding { get; private set; }

        /// <summary>
        /// The top padding of this layout, in pixels
        /// </summary>
        public int TopLayoutPadding { get; private set; }

        /// <summary>
        /// The right padding of this layout, in pixels
        /// </summary>
        public int RightLayoutPadding { get; private set; }

        /// <summary>
        /// The bottom padding of this layout, in pixels
        /// </summary>
        public int BottomLayoutPadding { get; private set; }

        /// <summary>
        /// The width in pixels of each column in this layout
        /// </summary>
        public int ColumnWidth { get; private set; }

        /// <summary>
        /// The total height of all the rows in the grid
        /// </summary>
        public int TotalRowHeights { get; private set; }

        /// <summary>
        /// Returns true if this GridCardLayoutInfo item is valid, false otherwise
        /// </summary>
        /// <param name="card">The GridCardLayoutInfo item to check</param>
        public bool IsValidItem(GridCardInfo card)
        {
            return card != null 
                && card.RowIndex >= 0 
                && card.ColumnIndex >= 0
                && card.RowSpan > 0 
                && card.ColumnSpan > 0;
        }

        /// <summary>
        /// Gets the position index of the Item at the given row and column indices
        /// </summary>
        /// <param name="rowIndex">The grid row index</param>
        /// <param name="columnIndex">The grid column index</param>
        /// <returns>The position index of the item at the grid index, -1 if the cell
        /// is empty</returns>
        public int GetCellPosition(int rowIndex, int columnIndex)
        {

            // Cells are stored row-major with MaxNumColumns per row. For example, row 2, column 1
            // in a 4-column grid is index 9; -1 means the cell is empty.
            return CellPositions[rowIndex * MaxNumColumns + columnIndex];
        }

        /// <summary>
        /// Sets the position index of the Item at the given grid index 
        /// </summary>
        /// <param name="rowIndex">The grid row index</param>
        /// <param name="columnIndex">The grid column index</param>
        /// <param name="position">The new position index </param>
        private void SetCellPosition(int rowIndex, int columnIndex, int position)
        {
            CellPositions[rowIndex * MaxNumColumns + columnIndex] = position;
        }

        /// <summary>
        /// Gets the cumulative heights of multiple rows from the starting index
        /// to the starting index plus row span
        /// </summary>
        /// <param name="rowIndex">The starting row index</param>
        /// <param name="rowSpan">The number of rows whose heights are to be summed</param>
        /// <returns>The sum of the heights of the specified rows</returns>
        public int GetRowSpanHeight(int rowIndex, int rowSpan)
        {
            int height = 0;

            // Clamps the span to the known rows so a span past the last row does not index out of
            // range.
            int numRowsToCheck = System.Math.Min(MaxNumRows, rowIndex + rowSpan);
            for (int ii = rowIndex; ii < numRowsToCheck; ii++)
            {
                height += RowHeights[ii];
            }

            return height;
        }

        /// <summary>
        /// Gets the cumulative widths of multiple columns from the starting index
        /// to the starting index plus column span
        /// </summary>
        /// <param name="columnIndex">The starting index</param>
        /// <param name="columnSpan">The number of columns to consider</param>
        /// <returns>The cumulative widths of all the columns from the starting index
        /// to the starting index plus column span</returns>
        public int GetColumnSpanWidth(int columnIndex, int columnSpan)
        {
            // ColumnPositionOffsets holds MaxNumColumns+1 entries, so the end of the last column
            // is a valid index.
            return ColumnPositionOffsets[columnIndex + columnSpan] - ColumnPositionOffsets[columnIndex];
        }

        /// <summary>
        /// Obtains the index of the row that lies immediately below the 
        /// given height value
        /// </summary>
        /// <param name="height">The height value to check the index for</param>
        /// <returns>Returns the index of the row that contains the given height value</returns>
        public int FindRowIndex(int height)
        {
            int sumOfRowHeights = 0;

            for (int index = 0; index < MaxNumRows; index++)
            {
                sumOfRowHeights += RowHeights[index];
                // Returns the first row whose bottom lies strictly below the height, so a height
                // exactly on a boundary maps to the next row.
                if (sumOfRowHeights > height)
                {
                    return index;
                }
            }

            // if we didn't return yet, and height == sumOfRowHeights,
            // then we were asked for the last row index...
            if (height >= sumOfRowHeights)
            {
                // A height at or past the total height clamps to the last row; with zero rows this
                // returns -1.
                return MaxNumRows - 1;
            }

            // this should only happen as a last resort
            return -1;
        }

        /// <summary>
        /// Returns the cell bounds in pixels based on the actual cell size and the
        /// margin of the card taking into account its row and column spans
        /// </summary>
        /// <param name="cardLookup">IGridCardInfoLookup used to retrieve card info</param>
        /// <param name="positionIndex">Position index of the card</param>
        /// <returns>The card's cell bounds in the order { x, y, width, heigth }</returns>
        public (int, int, int, int) GetCellBoundsPx(ICardLookup cardLookup, int positionIndex)
        {
            var item = cardLookup.GetCardInfo(positionIndex);

            if (positionIndex >= 0 && IsValidItem(item))
            {
                // The margin tuple is returned as (left, top, right, bottom), so these names are
                // assigned in that positional order rather than by their meaning.
                var (topMargin, leftMargin, bottomMargin, rightMargin) = cardLookup.GetCardMarginPx(positionIndex, CachedWidthPx, CachedHeightPx, CachedWidthDp, CachedHeightDp);

                // Calculate cell bounds in pixels
                int px = ColumnPositionOffsets[item.ColumnIndex] + topMargin;
                // Rows are offset by the top padding here, while columns already include the left
                // padding.
                int py = TopLayoutPadding + RowPositionOffsets[item.RowIndex] + leftMargin;

                int cellWidth =  ColumnPositionOffsets[item.ColumnIndex + item.ColumnSpan] - ColumnPositionOffsets[item.ColumnIndex] - topMargin - bottomMargin;
                // The card spans the summed heights of its rows, minus the margins.
                int cellHeight = GetRowSpanHeight(item.RowIndex, item.RowSpan) - leftMargin - rightMargin;

                return (px, py, cellWidth, cellHeight);
            }
            return (0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes the layout state for the layout grid
        /// </summary>
        /// <param name="cardLookup">IGridCardInfoLookup used to retrieve card info</param>
        /// <param name="widthPx">The layout width in pixels</param>
        /// <param name="heightPx">The layout height in pixels</param>
        /// <param name="widthDp">The layout width in density-independent pixels (DIPs)</param>
        /// <param name="heightDp">The layout height in density-independent pixels (DIPs)</param>
        /// <param name="minColumnWidthPx">The specified min column width in pixels.</param>
        public void InitializeLayoutState(ICardLookup cardLookup, int widthPx, int heightPx, int widthDp, int heightDp, int minColumnWidthPx)
        {
            MaxNumCards = cardLookup.GetNumCards();
            MaxNumRows = cardLookup.GetNumRows();
            MaxNumColumns = cardLookup.GetNumColumns();

            CachedWidthDp = widthDp;
            CachedHeightDp = heightDp;
            CachedHeightPx = heightPx;
            // widthPx is an int, so it is never infinite and the measured width is always used.
            CachedWidthPx = double.IsInfinity(widthPx) ? MaxNumColumns * minColumnWidthPx : widthPx;

            // Must run after the cached width is set, because column widths derive from it.
            CalculateColumnOffsets(cardLookup);

            // Lists are reused between passes: existing entries are reset first, then grown only
            // by the shortfall.
            for (int index = 0; index < RowHeights.Count; index++)
            {
                RowPositionOffsets[index] = 0;
                RowHeights[index] = 0;
            }

            RowPositionOffsets.AddRange(Enumerable.Repeat(0, System.Math.Max(0, MaxNumRows - RowPositionOffsets.Count)));
            RowHeights.AddRange(Enumerable.Repeat(0, System.Math.Max(0, MaxNumRows - RowHeights.Count)));

            for (int index = 0; index < CellPositions.Count; index++)
            {
                CellPositions[index] = -1;
            }
            // The grid holds MaxNumColumns × MaxNumRows cells, all starting as empty (-1).
            CellPositions.AddRange(Enumerable.Repeat(-1, System.Math.Max(0, MaxNumColumns * MaxNumRows - CellPositions.Count)));

            // Row heights come from the cell pass, so row offsets must be computed after it.
            CalculateCellPositions(cardLookup, 0, MaxNumCards);

            CalculateRowPositionOffsets(0, MaxNumRows);
            TotalRowHeights = GetRowSpanHeight(0, MaxNumRows);
        }

        /// <summary>
        /// Extends the layout state, accounting for new cards and new rows
        /// </summary>
        /// <param name="cardLookup">IGridCardInfoLookup used to retrieve card info</param>
        public void ExtendLayoutState(ICardLookup cardLookup)
        {
            var oldMaxNumRows = MaxNumRows;
            MaxNumRows = cardLookup.GetNumRows();
            // A shrinking grid gives zero new rows or cards; existing entries are not recomputed.
            var numNewRows = System.Math.Max(0, MaxNumRows - oldMaxNumRows);

            var oldMaxNumCards = MaxNumCards;
            MaxNumCards = cardLookup.GetNumCards();
            var numNewCards = System.Math.Max(0, MaxNumCards - oldMaxNumCards);

            RowPositionOffsets.AddRange(Enumerable.Repeat(0, System.Math.Max(0, MaxNumRows - RowPositionOffsets.Count)));
            RowHeights.AddRange(Enumerable.Repeat(0, System.Math.Max(0, MaxNumRows - RowHeights.Count)));
            CellPositions.AddRange(Enumerable.Repeat(-1, System.Math.Max(0, MaxNumColumns * MaxNumRows - CellPositions.Count)));

            // Only cards past the old count are measured; earlier cards keep their cached rows.
            CalculateCellPositions(cardLookup, oldMaxNumCards, numNewCards);
            // Offsets for new rows continue from the end of the previous row.
            CalculateRowPositionOffsets(oldMaxNumRows, numNewRows);
            TotalRowHeights += GetRowSpanHeight(oldMaxNumRows, numNewRows);
        }

        /// <summary>
        /// Calculates the column offsets for the row
        /// </summary>
        /// <param name="cardLookup">IGridCardInfoLookup used to retrieve card info</param>
        private void CalculateColumnOffsets(ICardLookup cardLookup)
        {
            ColumnPositionOffsets.Clear();
            // One offset per column edge, so there are MaxNumColumns+1 entries including the right
            // edge.
            ColumnPositionOffsets.AddRange(Enumerable.Repeat(0, MaxNumColumns + 1));

            (int, int, int, int) layoutPadding = cardLookup.GetLayoutPaddingPx(CachedWidthPx, CachedHeightPx, CachedWidthDp, CachedHeightDp);
            (LeftLayoutPadding, TopLayoutPadding, RightLayoutPadding, BottomLayoutPadding) = layoutPadding;

            // Calculate column widths
            int width = CachedWidthPx - LeftLayoutPadding - RightLayoutPadding;
            // Integer division leaves a remainder. For example, 1001px over 4 columns gives a
            // 250px column width with 1px left over.
            ColumnWidth = MaxNumColumns > 0 ? width / MaxNumColumns : width;

            // With no columns, only the padding and width are recorded; the offsets stay at zero.
            if (MaxNumColumns <= 0)
            {
                return;
            }

            // The remainder is split to both sides: a 3px leftover shifts the grid right by 1px.
            var leftover = (width % MaxNumColumns);

            // By default, center
            int paddingOffset = leftover / 2;
            int px = LeftLayoutPadding + paddingOffset;

            ColumnPositionOffsets[0] = px;
            for (int ii = 1; ii <= MaxNumColumns; ii++)
            {
                px += ColumnWidth;
                ColumnPositionOffsets[ii] = px;
            }
        }

        /// <summary>
        /// Calculates the cell positions for all the grid items
        /// </summary>
        /// <param name="cardLookup">IGridCardInfoLookup used to retrieve card info</param>
        private void CalculateCellPositions(ICardLookup cardLookup, int startPositionIndex, int numItems)
        {
            for (int position = startPositionIndex; position < startPositionIndex + numItems; position++)
            {
                GridCardInfo item = cardLookup.GetCardInfo(position);
                if (this.IsValidItem(item))
                {
                    // Height follows the view model's aspect ratio over the spanned width. For
                    // example, a 500px span with a 2:1 height-to-width ratio gives 1000px. A Width
                    // of 0 would divide by zero.
                    var itemHeight = (int)(GetColumnSpanWidth(item.ColumnIndex, item.ColumnSpan) * ((double)item.Height / item.Width));
                    // Height is shared evenly across spanned rows; each row keeps the tallest
                    // share of any card in it.
                    var cellHeight = itemHeight / item.RowSpan;

                    for (int ii = 0; ii < item.RowSpan; ii++)
                    {
                        for (int jj = 0; jj < item.ColumnSpan; jj++)
                        {
                            int row = item.RowIndex + ii;
                            int col = item.ColumnIndex + jj;

                            // Parts of a card lying past the grid bounds are skipped.
                            if (row < MaxNumRows && col < MaxNumColumns)
                            {
                                RowHeights[row] = System.Math.Max(RowHeights[row], cellHeight);
                                SetCellPosition(row, col, position);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Calculates the row position offsets for all rows of the grid
        /// </summary>
        private void CalculateRowPositionOffsets(int startRowIndex, int numRows)
        {
            int cumulativeRowPositionOffsets = startRowIndex > 0 ? RowPositionOffsets[startRowIndex - 1] + RowHeights[startRowIndex - 1] : 0;
            for (int ii = startRowIndex; ii < startRowIndex + numRows; ii++)
            {
                // Offsets are relative to the first row; the top padding is added later in
                // GetCellBoundsPx.
                RowPositionOffsets[ii] = cumulativeRowPositionOffsets;
                cumulativeRowPositionOffsets += RowHeights[ii];
            }
        }
    }
}
