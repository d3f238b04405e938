/*
 * Creates the search-event card stream: it resolves ISearchEventCardStream from the locator,
 * assigns a placement behaviour made with the supplied Random, registers the stream under
 * UniqueName in streams, and returns it.
 */
using System;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    public class SearchEventCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var stream = Locator.Instance.Resolve<ISearchEventCardStream>();
            stream.Behaviour = this.CreateBehaviour(random);
            streams.AddStream(UniqueName, stream);

            return stream;
        }
    }
}
