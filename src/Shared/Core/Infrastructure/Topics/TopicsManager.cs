using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Models;

namespace Shared.Core.Infrastructure.Topics
{
    public interface ITopicsManager
    {
        Task<List<Topic>> GetTopicsAsync(bool bypassCache = false);
    }

    [Query(DataSourceId = "TopicsEndpoint")]
    public class TopicsQuery : ICacheBusterQuery
    {
        public TopicsQuery(IConfigurationManager configurationManager)
        {
            Market = configurationManager.Market.ToLowerInvariant();
        }

        public string Market { get; }

        public bool BypassCache { get; set; }
    }

    /// <summary>
    /// The content service's topics.
    /// </summary>
    public class TopicsManager : ITopicsManager
    {
        private readonly IConfigurationManager configurationManager;
        private readonly IQueryExecutor<TopicsQuery, List<Topic>> queryExecutor;

        public TopicsManager(IConfigurationManager configurationManager, IQueryExecutor<TopicsQuery, List<Topic>> queryExecutor)
        {
            this.configurationManager = configurationManager;
            this.queryExecutor = queryExecutor;
        }

        public Task<List<Topic>> GetTopicsAsync(bool bypassCache = false)
        {
            return queryExecutor.ExecuteAsync(new TopicsQuery(configurationManager) { BypassCache = bypassCache }, CancellationToken.None);
        }
    }
}
