namespace Shared.Core.Infrastructure.Queries
{
    /// <summary>
    /// A query that can ask for fresh data instead of a cached result.
    /// </summary>
    public interface ICacheBusterQuery
    {
        bool BypassCache { get; set; }
    }
}
