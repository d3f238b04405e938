using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Exceptions;
using Shared.Core.Infrastructure.Networking;

namespace Shared.Core.Infrastructure.Queries
{
    /// <summary>
    /// Sends a query to the data source that its [Query] attribute names: the URL template's
    /// {Name} placeholders are filled from the query's properties, the RapidAPI headers come from
    /// Custom, and the JSON answer is kept for CacheConfiguration.DefaultExpiry seconds unless the
    /// query bypasses the cache.
    /// </summary>
    public class CachedQueryExecutor<TQuery, TResult> : IQueryExecutor<TQuery, TResult>
    {
        private static readonly Regex Placeholder = new Regex(@"\{(\w+)\}(/?)");

        private readonly ConcurrentDictionary<string, (DateTime expires, TResult result)> cache = new ConcurrentDictionary<string, (DateTime, TResult)>();

        public async Task<TResult> ExecuteAsync(TQuery query, CancellationToken cancellationToken = default)
        {
            var configuration = Locator.Instance.Resolve<IConfigurationManager>();
            var dataSourceId = typeof(TQuery).GetCustomAttribute<QueryAttribute>()?.DataSourceId;
            var dataSource = configuration.Manifest?.DataSources?.GetDictionary(dataSourceId ?? string.Empty)
                ?? throw new PlatformException(PlatformExceptionCode.InvalidDataSource, $"No data source '{dataSourceId}' for {typeof(TQuery).Name}");

            var url = BuildUrl(dataSource.GetString("URLTemplate"), query);
            var bypassCache = (query as ICacheBusterQuery)?.BypassCache == true;
            if (!bypassCache && cache.TryGetValue(url, out var cached) && cached.expires > DateTime.UtcNow)
            {
                return cached.result;
            }

            var custom = configuration.Custom;
            var headers = new Dictionary<string, string>
            {
                { "X-RapidAPI-Host", custom?.GetString("RapidApiHost") },
                { "X-RapidAPI-Key", custom?.GetString("RapidApiKey") },
            };
            var networking = configuration.Manifest.Networking;
            var json = await Locator.Instance.Resolve<INetworkManager>().SendAsync(
                dataSource.GetString("Type") ?? "GET",
                url,
                headers,
                TimeSpan.FromSeconds(networking?.GetInt32("Timeout", 10) ?? 10),
                networking?.GetInt32("RetryCount") ?? 0,
                TimeSpan.FromSeconds(networking?.GetInt32("RetryDelay") ?? 0),
                cancellationToken);

            TResult result;
            try
            {
                result = JsonConvert.DeserializeObject<TResult>(json);
            }
            catch (JsonException e)
            {
                throw new PlatformException(PlatformExceptionCode.NetworkError, $"Unreadable answer from {url}", e);
            }

            var expiry = custom?.GetDictionary("CacheConfiguration")?.GetInt32("DefaultExpiry") ?? 0;
            cache[url] = (DateTime.UtcNow.AddSeconds(expiry), result);
            return result;
        }

        /// <summary>
        /// Fills each {Name} with the query's property of that name; an empty value drops the
        /// placeholder with its trailing slash, so a null Path leaves no empty segment.
        /// </summary>
        public static string BuildUrl(string template, TQuery query)
        {
            return Placeholder.Replace(template ?? string.Empty, match =>
            {
                var value = typeof(TQuery).GetProperty(match.Groups[1].Value)?.GetValue(query)?.ToString();
                return string.IsNullOrEmpty(value) ? string.Empty : value + match.Groups[2].Value;
            });
        }
    }
}
