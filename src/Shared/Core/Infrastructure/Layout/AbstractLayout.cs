using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A grid of NumColumns columns and as many rows as the cards need; cards keep the order in
    /// which they were placed.
    /// </summary>
    public class AbstractLayout
    {
        private readonly List<AbstractCard> cards = new List<AbstractCard>();
        private readonly List<AbstractCard[]> rows = new List<AbstractCard[]>();

        public AbstractLayout(int numColumns)
        {
            NumColumns = numColumns;
        }

        public int NumColumns { get; }

        public int NumCards => cards.Count;

        public IReadOnlyList<AbstractCard> Cards => cards;

        public AbstractCard GetCardAt(int position) => cards[position];

        public AbstractCard GetCardAt(int rowIndex, int columnIndex)
        {
            return rowIndex < rows.Count && columnIndex < NumColumns ? rows[rowIndex][columnIndex] : null;
        }

        public int GetMaxOccupiedRowIndex()
        {
            return cards.Count == 0 ? -1 : cards.Max(c => c.RowIndex + c.Height - 1);
        }

        public bool IsFree(int rowIndex, int columnIndex, int width, int height)
        {
            if (rowIndex < 0 || columnIndex < 0 || columnIndex + width > NumColumns)
            {
                return false;
            }

            for (var row = rowIndex; row < rowIndex + height; row++)
            {
                for (var column = columnIndex; column < columnIndex + width; column++)
                {
                    if (GetCardAt(row, column) != null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public void Place(AbstractCard card)
        {
            while (rows.Count < card.RowIndex + card.Height)
            {
                rows.Add(new AbstractCard[NumColumns]);
            }

            SetCells(card, card);
            cards.Add(card);
        }

        public void Remove(AbstractCard card)
        {
            if (cards.Remove(card))
            {
                SetCells(card, null);
            }
        }

        private void SetCells(AbstractCard card, AbstractCard value)
        {
            for (var row = card.RowIndex; row < card.RowIndex + card.Height; row++)
            {
                for (var column = card.ColumnIndex; column < card.ColumnIndex + card.Width; column++)
                {
                    rows[row][column] = value;
                }
            }
        }
    }
}
