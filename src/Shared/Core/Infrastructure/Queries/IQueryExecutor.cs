using System.Threading;
using System.Threading.Tasks;

namespace Shared.Core.Infrastructure.Queries
{
    public interface IQueryExecutor<TQuery, TResult>
    {
        Task<TResult> ExecuteAsync(TQuery query, CancellationToken cancellationToken = default);
    }
}
