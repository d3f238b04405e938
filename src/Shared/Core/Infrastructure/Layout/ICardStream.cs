using System;
using System.Threading.Tasks;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A source of cards for a layout: it loads pages of cards and hands them out one at a time.
    /// </summary>
    public interface ICardStream
    {
        /// <summary>
        /// Raised when the stream's cards are replaced (Reset) or more are appended.
        /// </summary>
        event EventHandler<CardStreamChangedEventArgs> CardsChanged;

        bool HasMoreCards();

        object NextCard();

        void PushCard(object card);

        Task LoadCardsAsync(bool bypassCache = false);

        Task LoadCardsOfNextPageAsync(bool bypassCache = false);

        bool CanPageMoreCards();
    }

    public class CardStreamChangedEventArgs : EventArgs
    {
        public CardStreamChangedEventArgs(bool reset)
        {
            Reset = reset;
        }

        public bool Reset { get; }
    }

    public interface ICardStreamWithBehaviour : ICardStream
    {
        IPlacementBehaviour Behaviour { get; set; }
    }
}
