using System.Threading.Tasks;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A source of cards for a layout: it loads pages of cards and hands them out one at a time.
    /// </summary>
    public interface ICardStream
    {
        bool HasMoreCards();

        object NextCard();

        void PushCard(object card);

        Task LoadCardsAsync(bool bypassCache = false);

        Task LoadCardsOfNextPageAsync(bool bypassCache = false);

        bool CanPageMoreCards();
    }

    public interface ICardStreamWithBehaviour : ICardStream
    {
        IPlacementBehaviour Behaviour { get; set; }
    }
}
