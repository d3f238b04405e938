using System;
using System.Collections.Generic;
using Shared.Core.ViewModels.Content;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A run of rows of a layout filled in reading order: the cursor (RowIndex, ColumnIndex) is the
    /// first free cell, and each card is placed there in a size that its stream's behaviour picks
    /// from the sizes the section allows.
    /// </summary>
    public abstract class FlowSection
    {
        private readonly int maxNumRows;

        protected FlowSection(int maxNumRows, Random random)
        {
            this.maxNumRows = maxNumRows;
            Random = random;
        }

        public AbstractLayout Layout { get; private set; }

        public int StartRowIndex { get; private set; }

        public int RowIndex { get; private set; }

        public int ColumnIndex { get; private set; }

        protected Random Random { get; }

        /// <summary>
        /// Places the cards that fit; the enumeration may run again when the stream has more.
        /// </summary>
        public abstract IEnumerable<AbstractCard> DoLayout(bool useCleanLineBreak);

        public void Attach(AbstractLayout layout, int startRowIndex)
        {
            Layout = layout;
            StartRowIndex = startRowIndex;
            RowIndex = startRowIndex;
            ColumnIndex = 0;
            MoveToFreeCell();
        }

        /// <summary>
        /// The row after the last one this section used.
        /// </summary>
        public int EndRowIndex => Math.Max(StartRowIndex, Layout.GetMaxOccupiedRowIndex() + 1);

        public bool CanLayoutMoreCards()
        {
            return maxNumRows <= 0 || RowIndex < StartRowIndex + maxNumRows;
        }

        /// <summary>
        /// The first card of a section takes one of firstSizes, the others one of validSizes; a
        /// card whose size does not fit at the cursor falls back to fallbackSizes.
        /// </summary>
        protected AbstractCard PlaceNextCardWithFallback(CardSizes validSizes, CardSizes fallbackSizes, CardSizes firstSizes, ICardStream stream)
        {
            var isFirst = RowIndex == StartRowIndex && ColumnIndex == 0;
            return PlaceNextCard(isFirst ? firstSizes : validSizes, fallbackSizes, stream);
        }

        /// <summary>
        /// Takes the stream's next card and places it at the cursor; when no allowed size fits, the
        /// card goes back to the stream and null is returned.
        /// </summary>
        protected AbstractCard PlaceNextCard(CardSizes sizes, CardSizes fallbackSizes, ICardStream stream)
        {
            if (!stream.HasMoreCards())
            {
                return null;
            }

            var card = stream.NextCard();
            var behaviour = (stream as ICardStreamWithBehaviour)?.Behaviour;
            var size = Choose(behaviour, card, FittingSizes(sizes));
            if (size == CardSizes.None)
            {
                size = Choose(behaviour, card, FittingSizes(fallbackSizes));
            }

            if (size == CardSizes.None)
            {
                stream.PushCard(card);
                return null;
            }

            var placed = new AbstractCard(card, RowIndex, ColumnIndex, size.Width(), size.Height());
            Layout.Place(placed);
            if (card is ContentCardViewModel contentCard)
            {
                contentCard.UnitWidth = placed.Width;
                contentCard.UnitHeight = placed.Height;
            }

            MoveToFreeCell();
            return placed;
        }

        protected void RemovePlacedCard(AbstractCard card)
        {
            Layout.Remove(card);
            RowIndex = card.RowIndex;
            ColumnIndex = card.ColumnIndex;
            MoveToFreeCell();
        }

        private CardSizes FittingSizes(CardSizes sizes)
        {
            var fitting = CardSizes.None;
            foreach (var size in sizes.Split())
            {
                if (Layout.IsFree(RowIndex, ColumnIndex, size.Width(), size.Height()))
                {
                    fitting |= size;
                }
            }

            return fitting;
        }

        private CardSizes Choose(IPlacementBehaviour behaviour, object card, CardSizes fitting)
        {
            if (fitting == CardSizes.None)
            {
                return CardSizes.None;
            }

            var chosen = behaviour?.ChooseSize(card, fitting) ?? CardSizes.None;
            return (chosen & fitting) != 0 && chosen.Split().Length == 1 ? chosen : fitting.Split()[0];
        }

        private void MoveToFreeCell()
        {
            while (Layout.GetCardAt(RowIndex, ColumnIndex) != null)
            {
                ColumnIndex++;
                if (ColumnIndex >= Layout.NumColumns)
                {
                    ColumnIndex = 0;
                    RowIndex++;
                }
            }
        }
    }
}
