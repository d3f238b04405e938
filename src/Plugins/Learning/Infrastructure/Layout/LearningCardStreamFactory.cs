using System;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Learning.Infrastructure.Layout
{
    /// <summary>
    /// Builds the learning feed stream, gives it a placement behaviour, and registers it under
    /// UniqueName.
    /// </summary>
    public class LearningCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams) => Create<ILearningCardStream>(this, random, streams);

        internal static ICardStream Create<T>(ICardStreamWithBehavioursFactory factory, Random random, CardStreams streams) where T : ICardStreamWithBehaviour
        {
            var stream = Locator.Instance.Resolve<T>();
            stream.Behaviour = factory.CreateBehaviour(random);
            streams.AddStream(factory.UniqueName, stream);
            return stream;
        }
    }
}
