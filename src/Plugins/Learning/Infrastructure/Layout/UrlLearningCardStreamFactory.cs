using System;
using Shared.Core.Infrastructure.Layout;

namespace Plugins.Learning.Infrastructure.Layout
{
    public class UrlLearningCardStreamFactory : ICardStreamWithBehavioursFactory
    {
        public string UniqueName { get; set; }

        public IPlacementBehaviourFactory[] Behaviours { get; set; }

        public ICardStream CreateCardStream(Random random, CardStreams streams) => LearningCardStreamFactory.Create<IUrlLearningCardStream>(this, random, streams);
    }
}
