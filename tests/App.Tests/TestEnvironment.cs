using System;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// One content server stand-in for the whole run, and the core registrations that the start
    /// makes, pointed at it through CONTENT_API_BASE.
    /// </summary>
    public static class TestEnvironment
    {
        private static readonly Lazy<ContentServer.ContentServer> LazyServer = new Lazy<ContentServer.ContentServer>(() =>
        {
            var server = new ContentServer.ContentServer().Start();
            Environment.SetEnvironmentVariable(NetworkManager.ContentApiBaseVariable, server.BaseUrl);
            var configuration = new PrebuiltDictionaryConfigurationManager(new EnUs());
            configuration.InitializeAsync().Wait();
            Locator.Instance.RegisterSingleton<IConfigurationManager>(configuration);
            Locator.Instance.RegisterSingleton<INetworkManager>(new NetworkManager());
            return server;
        });

        public static ContentServer.ContentServer Server => LazyServer.Value;

        private class EnUs : IMarketization
        {
            public string FallbackMarket => "en-us";
            public string GetCurrentMarket() => "en-us";
        }
    }
}
