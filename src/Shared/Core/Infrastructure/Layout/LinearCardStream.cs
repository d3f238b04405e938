using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels.Content;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A stream that hands out its loaded cards in order.
    /// </summary>
    public abstract class LinearCardStream : ICardStreamWithBehaviour
    {
        private readonly List<object> cards = new List<object>();
        private readonly LinkedList<object> pending = new LinkedList<object>();

        public IPlacementBehaviour Behaviour { get; set; }

        /// <summary>
        /// Every card loaded so far.
        /// </summary>
        public IReadOnlyList<object> Cards => cards;

        public bool HasMoreCards() => pending.Count > 0;

        public object NextCard()
        {
            var card = pending.First.Value;
            pending.RemoveFirst();
            return card;
        }

        public void PushCard(object card)
        {
            pending.AddFirst(card);
        }

        public abstract Task LoadCardsAsync(bool bypassCache = false);

        public abstract Task LoadCardsOfNextPageAsync(bool bypassCache = false);

        public abstract bool CanPageMoreCards();

        /// <summary>
        /// Replaces the cards; null clears them.
        /// </summary>
        protected void SetCards(IEnumerable<object> newCards)
        {
            cards.Clear();
            pending.Clear();
            Add(newCards);
        }

        protected void AppendCards(IEnumerable<object> newCards)
        {
            Add(newCards);
        }

        /// <summary>
        /// The closing card of a feed, which invites the reader to contribute to it.
        /// </summary>
        protected ContentCardViewModel CreateContributingMessageCard(string path, string title)
        {
            var strings = Locator.Instance.Resolve<IStrings>();
            var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl(path, title);
            var content = new Content(
                title: strings.GetString("contributing_card_title"),
                description: strings.GetString("contributing_card_description"),
                contentType: ContentType.Contributing,
                image: null,
                attribution: null,
                flags: null,
                isBookmarked: false,
                url: new Uri(url),
                moreInfoUrl: new Uri(url),
                editUrl: null,
                organizationUrl: null,
                sourceUrl: null,
                heat: 0,
                serviceName: null,
                subInfo: title,
                featuredMessage: null);
            return new ContentCardViewModel(content, null, Locator.Instance.Resolve<INavigator>(), strings)
            {
                CardType = ContentCardType.ContributingMessage
            };
        }

        private void Add(IEnumerable<object> newCards)
        {
            foreach (var card in newCards ?? Enumerable.Empty<object>())
            {
                cards.Add(card);
                pending.AddLast(card);
            }
        }
    }
}
