using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.Infrastructure.Analytics
{
    public interface IAnalyticsManager
    {
        void TrackLoadMoreContentEvent(string serviceName);
    }

    /// <summary>
    /// Records usage events in the log.
    /// </summary>
    public class AnalyticsManager : IAnalyticsManager
    {
        public void TrackLoadMoreContentEvent(string serviceName)
        {
            Logger.Instance.LogMessage("Analytics", LoggingLevel.Info, "LoadMoreContent service={0}", serviceName);
        }
    }
}
