using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Represents a section of a standard card layout with two columns.
    /// </summary>
    public class TwoColumnStandardSection : FlowSection
    {
        /// <summary>
        /// Upper bounds on runs of same-shaped cards; only MaxNumConsecutiveWideCards is read by
        /// the code in this section.
        /// </summary>
        private const int MaxNumConsecutiveHeroCards = 4;
        private const int MaxNumConsecutiveTallCards = 2;
        private const int MaxNumConsecutiveWideCards = 3;

        private ICardStream cardStream;

        /// <summary>
        /// Gets or sets the card size that should be used for all cards in this section.
        /// </summary>
        public CardSizes UniformCardSize { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cardStream">The card stream that will provide cards to be laid out.</param>
        /// <param name="maxNumRows">The maximum number of rows to lay out for this section.</param>
        /// <param name="random">Random number generator to use for layout.</param>
        public TwoColumnStandardSection(ICardStream cardStream, int maxNumRows, Random random) 
            : base(maxNumRows, random)
        {
            // Cards are pulled from this stream one at a time; a card that cannot be completed is
            // pushed back so a later section can take it.
            this.cardStream = cardStream;
        }

        /// <summary>
        /// Lays out cards.
        /// </summary>
        /// <param name="useCleanLineBreak">Should a blank line be added after the last placed card?</param>
        /// <returns>Returns the enumeration of cards that has been processed with layout.</returns>
        public override IEnumerable<AbstractCard> DoLayout(bool useCleanLineBreak)
        {
            // Try to place new cards as long as there is space 
            var fallbackSizes = UniformCardSize == CardSizes.None ? CardSizes.Size2x1 : UniformCardSize;
            // With no uniform size, both the first card and the fallback are 2x1 wide cards;
            // otherwise every card uses the uniform size.
            var firstSizes = UniformCardSize == CardSizes.None ? CardSizes.Size2x1 : UniformCardSize;
            // Stops when the section runs out of room or the stream is empty, so an empty stream
            // yields no cards.
            while (this.CanLayoutMoreCards() && this.cardStream.HasMoreCards())
            {
                // Find all the card sizes we can fit
                var validSizes = this.GetValidCardSizes();

                // Place card
                var card = this.PlaceNextCardWithFallback(validSizes, fallbackSizes, firstSizes, this.cardStream);
                // No card fitted the remaining space; the rest of the stream is left for the next
                // section.
                if (card == null)
                    break;

                // A 1x2 tall card fills only one column of a two-column row, so it must be paired
                // with a second tall card beside it.
                if (card.Width == 1 && card.Height == 2)
                {
                    // Twin and place next card
                    var twinCard = this.PlaceNextCard(CardSizes.Size1x2, CardSizes.Size1x2, this.cardStream);
                    if (twinCard == null)
                    {
                        // We aren't able to place the twin card, so we'll remove the card we placed and try again
                        // in the next section.
                        this.RemovePlacedCard(card);
                        // Returning the card to the stream keeps it from being lost when its pair
                        // cannot be placed.
                        this.cardStream.PushCard(card.Card);
                        break;
                    }

                    // Both tall cards are yielded only after the pair is complete, so callers
                    // never see a lone tall card.
                    yield return card;
                    yield return twinCard;
                }
                else
                {
                    yield return card;
                }
            }
        }

        private CardSizes GetValidCardSizes()
        {
            // A uniform size overrides every per-shape rule below.
            if (UniformCardSize != CardSizes.None)
                return UniformCardSize;

            // Flags combine with |=; if nothing qualifies, None is returned and placement depends
            // on the fallback sizes.
            var validSizes = CardSizes.None;

            if (this.CanPlaceTallCard())
                validSizes |= CardSizes.Size1x2;

            if (this.CanPlaceHeroCard())
                validSizes |= CardSizes.Size2x2;

            if (this.CanPlaceWideCard())
                validSizes |= CardSizes.Size2x1;
            return validSizes;
        }

        private bool CanPlaceHeroCard()
        {
            return true;
        }

        private bool CanPlaceTallCard()
        {
            return false;
        }

        private bool CanPlaceWideCard()
        {
            // Wide cards must be placed starting a new line at column 0
            if (this.ColumnIndex != 0)
                return false;

            // Don't place wide cards in the first row so that we can fit two
            // Text cards
            if (this.RowIndex <= 1)
                return false;

            // Check to make sure there are less than 
            // MaxNumConsecutiveWideCards in a row
            if (this.RowIndex >= MaxNumConsecutiveWideCards)
            {
                // Walks back from the row above the current one through RowIndex -
                // MaxNumConsecutiveWideCards. For example, at row 5 it checks rows 4, 3 and 2. The
                // first card that is not 2x1 allows another wide card.
                for (int row = Math.Max(0, this.RowIndex - MaxNumConsecutiveWideCards),
                    numRowsChecked = this.RowIndex - 1;
                    numRowsChecked >= row;
                    numRowsChecked--)
                {
                    // Assumes column 0 of every earlier row holds a card; a null here would throw.
                    var card = this.Layout.GetCardAt(numRowsChecked, 0);

                    if (card.Width != 2 || card.Height != 1)
                        return true;
                }

                // Every row checked held a wide card, so placing another would make the run too
                // long.
                return false;
            }
            return true;
        }
    }
}
