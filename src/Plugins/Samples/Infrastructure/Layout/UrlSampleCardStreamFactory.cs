/*
 * Card stream factory for URL pages: each call resolves an IUrlSampleCardStream from the Locator,
 * gives it a behaviour built from this factory and the supplied random source, and registers it in
 * streams under UniqueName before returning it.
 */
using System;

using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Networking;

namespace Plugins.Samples.Infrastructure.Layout
{
    public class UrlSampleCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams)
        {
            var cardStream = Locator.Instance.Resolve<IUrlSampleCardStream>();
            cardStream.Behaviour = this.CreateBehaviour(random);

            streams.AddStream(UniqueName, cardStream);

            return cardStream;
        }
    }
}
