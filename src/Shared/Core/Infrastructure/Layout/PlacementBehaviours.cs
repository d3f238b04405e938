using System;
using System.Linq;
using Shared.Core.ViewModels.Content;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Picks the size a card takes among the sizes that fit; None leaves the choice to the next
    /// behaviour.
    /// </summary>
    public interface IPlacementBehaviour
    {
        CardSizes ChooseSize(object card, CardSizes fittingSizes);
    }

    /// <summary>
    /// A behaviour as a page definition names it; it is created for each stream.
    /// </summary>
    public interface IPlacementBehaviourFactory
    {
        IPlacementBehaviour CreateBehaviour(Random random);
    }

    public interface ICardStreamWithBehavioursFactory
    {
        string UniqueName { get; set; }

        IPlacementBehaviourFactory[] Behaviours { get; set; }

        ICardStream CreateCardStream(Random random, CardStreams streams);
    }

    public static class PlacementBehaviourExtensions
    {
        /// <summary>
        /// The stream's behaviour: the factory's behaviours in order, then a random pick.
        /// </summary>
        public static IPlacementBehaviour CreateBehaviour(this ICardStreamWithBehavioursFactory factory, Random random)
        {
            var behaviours = (factory.Behaviours ?? new IPlacementBehaviourFactory[0]).Select(b => b.CreateBehaviour(random)).ToList();
            behaviours.Add(new RandomPlacementBehaviour(random));
            return new CompositePlacementBehaviour(behaviours.ToArray());
        }
    }

    public class CompositePlacementBehaviour : IPlacementBehaviour
    {
        private readonly IPlacementBehaviour[] behaviours;

        public CompositePlacementBehaviour(IPlacementBehaviour[] behaviours)
        {
            this.behaviours = behaviours;
        }

        public CardSizes ChooseSize(object card, CardSizes fittingSizes)
        {
            return behaviours.Select(b => b.ChooseSize(card, fittingSizes)).FirstOrDefault(s => s != CardSizes.None);
        }
    }

    public class RandomPlacementBehaviour : IPlacementBehaviour
    {
        private readonly Random random;

        public RandomPlacementBehaviour(Random random)
        {
            this.random = random;
        }

        public CardSizes ChooseSize(object card, CardSizes fittingSizes)
        {
            var sizes = fittingSizes.Split();
            return sizes.Length == 0 ? CardSizes.None : sizes[random.Next(sizes.Length)];
        }
    }

    /// <summary>
    /// Featured cards take the largest size that fits, and every other card the smallest.
    /// </summary>
    public class FeaturedFirstPlacementBehaviourFactory : IPlacementBehaviourFactory, IPlacementBehaviour
    {
        public IPlacementBehaviour CreateBehaviour(Random random) => this;

        public CardSizes ChooseSize(object card, CardSizes fittingSizes)
        {
            var sizes = fittingSizes.Split();
            if (sizes.Length == 0)
            {
                return CardSizes.None;
            }

            var featured = (card as IContentCardViewModel)?.CardType == ContentCardType.FeaturedContent;
            return featured ? sizes[0] : CardSizes.None;
        }
    }
}
