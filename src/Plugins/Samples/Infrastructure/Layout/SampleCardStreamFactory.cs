/*
 * Card stream factory: each call resolves an ISampleCardStream from the Locator, gives it a
 * behaviour built from this factory and the supplied random source, and registers it in streams
 * under UniqueName before returning it.
 */
using System;

using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Networking;

namespace Plugins.Samples.Infrastructure.Layout
{
    public class SampleCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var cardStream = Locator.Instance.Resolve<ISampleCardStream>();
            cardStream.Behaviour = this.CreateBehaviour(random);

            streams.AddStream(UniqueName, cardStream);

            return cardStream;
        }
    }
}
