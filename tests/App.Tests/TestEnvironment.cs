using System;
using System.Collections.Generic;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Screen;
using Shared.Core.Infrastructure.Settings;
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
            return server;
        });

        /// <summary>
        /// The content server, with the core services registered against test doubles of the
        /// platform (a booted app registers its own).
        /// </summary>
        public static ContentServer.ContentServer UseCore()
        {
            var server = LazyServer.Value;
            var configuration = new PrebuiltDictionaryConfigurationManager(new EnUs());
            configuration.InitializeAsync().Wait();
            Locator.Instance.RegisterSingleton<IConfigurationManager>(configuration);
            Locator.Instance.RegisterSingleton<INetworkManager>(new NetworkManager());
            Locator.Instance.RegisterSingleton<IStrings>(new Strings());
            Locator.Instance.RegisterSingleton<ISettingsContainer>(Settings);
            Locator.Instance.RegisterSingleton<IScreen>(Screen);
            Locator.Instance.RegisterSingleton<INavigator>(Navigator);
            App.Registrations.RegisterServices(Locator.Instance);
            return server;
        }

        public static ContentServer.ContentServer Server => LazyServer.Value;

        public static readonly SettingsStore Settings = new SettingsStore();

        public static readonly PhoneScreen Screen = new PhoneScreen();

        public static readonly RecordingNavigator Navigator = new RecordingNavigator();

        public class SettingsStore : Dictionary<string, string>, ISettingsContainer
        {
            public string GetValueOrDefault(string key, string defaultValue) => TryGetValue(key, out var v) ? v : defaultValue;
            public void AddOrUpdateValue(string key, string value) => this[key] = value;
        }

        public class PhoneScreen : IScreen
        {
            public bool IsTablet { get; set; }
            public double WidthDip { get; set; } = 400;
        }

        public class RecordingNavigator : INavigator
        {
            public List<string> Opened { get; } = new List<string>();
            public void NavigateTo(Type viewModelType, object parameters = null, bool animated = true) => Opened.Add(viewModelType.Name);
            public void NavigateTo(Uri uri, IDictionary<string, string> properties, string referrer, bool showUrl, Dictionary<string, string> customHeaders) => Opened.Add(uri.ToString());
            public void NavigateToExternalBrowser(Uri uri, object context) => Opened.Add("browser " + uri);
        }

        public class Strings : IStrings
        {
            public string GetString(string name) => name.StartsWith("n_") ? name + " {0}" : name;
        }

        private class EnUs : IMarketization
        {
            public string FallbackMarket => "en-us";
            public string GetCurrentMarket() => "en-us";
        }
    }
}
