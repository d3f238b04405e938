using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Core.Infrastructure.Networking
{
    public interface INetworkManager
    {
        /// <summary>
        /// Sends a request and returns the body of a successful answer; any failure throws a
        /// PlatformException.
        /// </summary>
        Task<string> SendAsync(string method, string url, IDictionary<string, string> headers, TimeSpan timeout, int retryCount, TimeSpan retryDelay, CancellationToken cancellationToken);
    }
}
