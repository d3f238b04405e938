/*
 * Query bound through the Query attribute to the EventsEndpoint data source, carrying path, page
 * and lower-case market. It has the same members as FutureEventsQuery and PastEventsQuery and
 * differs only in DataSourceId.
 */
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;

namespace Plugins.Events.Infrastructure.Queries
{
    [Query(DataSourceId = "EventsEndpoint")]
    public class EventsQuery : IAppendableSetQuery, ICacheBusterQuery
    {
        public EventsQuery(IConfigurationManager configurationManager, string path, int page = 1)
        {
            this.Path = path;
            this.Page = page;
            this.Market = configurationManager.Market.ToLowerInvariant();
        }

        public bool Replace { get; set; }

        public string Market { get; }

        public bool BypassCache { get; set; }

        public string Path { get; set; }

        public int Page { get; set; }
    }
}
