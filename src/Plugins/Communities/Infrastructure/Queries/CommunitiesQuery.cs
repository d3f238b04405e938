/*
 * Describes a request for one page of communities under a path, carrying the configured market in
 * lowercase and a cache-bypass flag; the streams change Page and BypassCache on one instance
 * between requests.
 */
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;

namespace Plugins.Communities.Infrastructure.Queries
{
    [Query(DataSourceId = "CommunitiesEndpoint")]
    public class CommunitiesQuery : IAppendableSetQuery, ICacheBusterQuery
    {
        public CommunitiesQuery(IConfigurationManager configurationManager, string path, int page = 1)
        {
            Path = path;
            Page = page;
            Market = configurationManager.Market.ToLowerInvariant();
        }

        public bool Replace { get; set; }

        public string Market { get; }

        public bool BypassCache { get; set; }

        public string Path { get; set; }

        public int Page { get; set; }
    }
}
