namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A card placed on the grid: its view model and the cells it covers.
    /// </summary>
    public class AbstractCard
    {
        public AbstractCard(object card, int rowIndex, int columnIndex, int width, int height)
        {
            Card = card;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Width = width;
            Height = height;
        }

        public object Card { get; }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public int Width { get; }

        public int Height { get; }
    }
}
