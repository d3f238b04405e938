using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Queries;

namespace Plugins.Samples.Infrastructure.Queries
{
    /// <summary>
    /// Samples query.
    /// </summary>
    [Query(DataSourceId = "SamplesEndpoint")]
    public class SamplesQuery : IAppendableSetQuery, ICacheBusterQuery
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SamplesQuery"/> class.
        /// </summary>
        /// <param name="configurationManager">The configuration manager.</param>
        /// <param name="path">The path.</param>
        /// <param name="page">The page.</param>
        public SamplesQuery(IConfigurationManager configurationManager, string path, int page = 1)
        {
            Path = path;
            Page = page;
            // The market is lower-cased with the invariant culture so that the value does not
            // depend on the device locale.
            Market = configurationManager.Market.ToLowerInvariant();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SamplesQuery"/> should replace previous content.
        /// </summary>
        public bool Replace { get; set; }

        /// <summary>
        /// Gets the market.
        /// </summary>
        public string Market { get; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the cache should be busted with this query.
        /// </summary>
        public bool BypassCache { get; set; }

        /// <summary>
        /// Gets or sets the query path.
        /// </summary>
        public string? Path { get; set; }

        /// <summary>
        /// Gets or sets the query page.
        /// </summary>
        public int Page { get; set; }
    }
}
