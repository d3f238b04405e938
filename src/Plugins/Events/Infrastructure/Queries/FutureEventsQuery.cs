/*
 * FutureEventCardStream creates one query per LoadCardsAsync call, then changes Page and
 * BypassCache on it to walk through later pages.
 */
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;

namespace Plugins.Events.Infrastructure.Queries
{
    /// <summary>
    /// Query for upcoming events; market is taken in lower case from configuration.
    /// </summary>
    [Query(DataSourceId = "FutureEventsEndpoint")]
    public class FutureEventsQuery : IAppendableSetQuery, ICacheBusterQuery
    {
        public FutureEventsQuery(IConfigurationManager configurationManager, string path, int page = 1)
        {
            this.Path = path;
            this.Page = page;
            // Read once here, so a later market change in configuration does not reach an existing
            // query.
            this.Market = configurationManager.Market.ToLowerInvariant();
        }

        public bool Replace { get; set; }

        public string Market { get; }

        public bool BypassCache { get; set; }

        public string Path { get; set; }

        public int Page { get; set; }
    }
}
