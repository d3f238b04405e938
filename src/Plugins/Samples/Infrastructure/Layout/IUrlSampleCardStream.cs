using Shared.Core.Infrastructure.Layout;

namespace Plugins.Samples.Infrastructure.Layout
{
    /// <summary>
    /// Sample feed whose cards come from one URL.
    /// </summary>
    public interface IUrlSampleCardStream : ICardStreamWithBehaviour
    {
        string Url { get; set; }
    }
}
