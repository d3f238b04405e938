/*
 * Creates a search card stream through the service locator, gives it a placement behaviour built
 * from Behaviours and the shared Random, and registers it in CardStreams.
 */
using System;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Communities.Infrastructure.Layout
{
    public class SearchCommunityCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var stream = Locator.Instance.Resolve<ISearchCommunityCardStream>();
            stream.Behaviour = this.CreateBehaviour(random);
            // Registered under UniqueName so layout code can later fetch this stream by that name.
            streams.AddStream(UniqueName, stream);

            return stream;
        }
    }
}
