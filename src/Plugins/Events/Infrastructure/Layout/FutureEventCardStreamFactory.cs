/*
 * Creates the future-event card stream: it resolves IFutureEventCardStream from the locator, gives
 * it a placement behaviour created with the supplied Random, registers it in streams under
 * UniqueName, and returns it.
 */
using System;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Events.Infrastructure.Layout
{
    public class FutureEventCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var stream = Locator.Instance.Resolve<IFutureEventCardStream>();
            stream.Behaviour = this.CreateBehaviour(random);
            streams.AddStream(UniqueName, stream);

            return stream;
        }
    }
}
