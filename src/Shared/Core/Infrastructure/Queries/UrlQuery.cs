using Shared.Core.Infrastructure.Configuration;

namespace Shared.Core.Infrastructure.Queries
{
    /// <summary>
    /// A query for a whole document at a given URL (a collection).
    /// </summary>
    [Query(DataSourceId = "UrlEndpoint")]
    public class UrlQuery : ICacheBusterQuery
    {
        public UrlQuery(IConfigurationManager configurationManager, string url)
        {
            Url = url;
            Market = configurationManager.Market.ToLowerInvariant();
        }

        public string Url { get; }

        public string Market { get; }

        public bool BypassCache { get; set; }
    }
}
