using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;

namespace Plugins.Learning.Infrastructure.Queries
{
    /// <summary>
    /// Query for the learning endpoint; market is taken in lower case from configuration.
    /// </summary>
    [Query(DataSourceId = "LearningEndpoint")]
    public class LearningQuery : IAppendableSetQuery, ICacheBusterQuery
    {
        public LearningQuery(IConfigurationManager configurationManager, string path, int page = 1)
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
