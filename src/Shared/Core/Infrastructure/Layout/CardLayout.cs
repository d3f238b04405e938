using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A page's grid: its sections fill it one after the other, each from its stream. LayoutCards
    /// places what the streams hold now and can run again after a stream has loaded more.
    /// </summary>
    public class CardLayout : AbstractLayout
    {
        private readonly List<(FlowSection section, ICardStream stream)> sections = new List<(FlowSection, ICardStream)>();
        private int currentSection;

        public CardLayout(int numColumns) : base(numColumns)
        {
        }

        public void AddSection(FlowSection section, ICardStream stream)
        {
            sections.Add((section, stream));
        }

        /// <summary>
        /// The stream whose section is being filled, which is the one to page for more cards.
        /// </summary>
        public ICardStream CurrentStream => currentSection < sections.Count ? sections[currentSection].stream : null;

        public IList<AbstractCard> LayoutCards()
        {
            var placed = new List<AbstractCard>();
            while (currentSection < sections.Count)
            {
                var (section, stream) = sections[currentSection];
                if (section.Layout == null)
                {
                    section.Attach(this, currentSection == 0 ? 0 : sections[currentSection - 1].section.EndRowIndex);
                }

                placed.AddRange(section.DoLayout(false));

                // A section with room waits for its stream's next page before the next one starts.
                if (section.CanLayoutMoreCards() && (stream.HasMoreCards() || stream.CanPageMoreCards()))
                {
                    break;
                }

                currentSection++;
            }

            return placed;
        }
    }
}
