using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Exceptions;
using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.Infrastructure.Networking
{
    /// <summary>
    /// HttpClient network layer. When the environment variable CONTENT_API_BASE is set, every
    /// request goes to its scheme, host and port instead, keeping the path and query.
    /// </summary>
    public class NetworkManager : INetworkManager
    {
        public const string ContentApiBaseVariable = "CONTENT_API_BASE";

        private static readonly HttpClient Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        /// <summary>
        /// Whether the device has a network; a request without one fails at once.
        /// </summary>
        public Func<bool> IsNetworkAvailable { get; set; } = () => true;

        public async Task<string> SendAsync(string method, string url, IDictionary<string, string> headers, TimeSpan timeout, int retryCount, TimeSpan retryDelay, CancellationToken cancellationToken)
        {
            var target = Redirect(url);
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    if (!IsNetworkAvailable())
                    {
                        throw new HttpRequestException("No network");
                    }

                    using (var request = new HttpRequestMessage(new HttpMethod(method), target))
                    using (var timeoutSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                    {
                        foreach (var header in headers ?? new Dictionary<string, string>())
                        {
                            if (header.Value != null)
                            {
                                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                        }

                        timeoutSource.CancelAfter(timeout);
                        using (var response = await Client.SendAsync(request, timeoutSource.Token))
                        {
                            response.EnsureSuccessStatusCode();
                            return await response.Content.ReadAsStringAsync();
                        }
                    }
                }
                catch (Exception e) when (e is HttpRequestException || (e is OperationCanceledException && !cancellationToken.IsCancellationRequested))
                {
                    Logger.Instance.LogMessage(nameof(NetworkManager), LoggingLevel.Warning, "{0} {1} failed: {2}", method, target, e.Message);
                    if (attempt >= retryCount)
                    {
                        throw new PlatformException(PlatformExceptionCode.NetworkError, e.Message, e);
                    }

                    await Task.Delay(retryDelay, cancellationToken);
                }
            }
        }

        public static string Redirect(string url)
        {
            var contentApiBase = Environment.GetEnvironmentVariable(ContentApiBaseVariable);
            if (string.IsNullOrWhiteSpace(contentApiBase) || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return url;
            }

            var baseUri = new Uri(contentApiBase);
            return new UriBuilder(uri) { Scheme = baseUri.Scheme, Host = baseUri.Host, Port = baseUri.Port }.Uri.ToString();
        }
    }
}
