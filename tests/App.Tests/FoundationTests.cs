using System.Collections.Generic;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Launch;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Screen;
using Shared.Core.Infrastructure.Settings;
using Xunit;

namespace App.Tests
{
    public class FoundationTests
    {
        private class Market : IMarketization
        {
            public string Current;
            public string FallbackMarket { get; set; } = "en-us";
            public string GetCurrentMarket() => Current;
        }

        [Fact]
        public async System.Threading.Tasks.Task MarketConfigurationLoadsFallsBackOrStaysUninitialized()
        {
            var german = new PrebuiltDictionaryConfigurationManager(new Market { Current = "de-de" });
            await german.InitializeAsync();
            Assert.True(german.IsInitialized);
            Assert.Equal("de-de", german.Custom.GetString("Market"));
            Assert.Contains("{Page}", german.Manifest.DataSources.GetDictionary("CommunitiesEndpoint").GetString("URLTemplate"));
            Assert.Equal(10, german.Manifest.Networking.GetInt32("Timeout"));

            var unknown = new PrebuiltDictionaryConfigurationManager(new Market { Current = "xx-xx" });
            await unknown.InitializeAsync();
            Assert.Equal("en-us", unknown.Custom.GetString("Market"));

            var none = new PrebuiltDictionaryConfigurationManager(new Market { Current = "xx-xx", FallbackMarket = "yy-yy" });
            await none.InitializeAsync();
            Assert.False(none.IsInitialized);
            Assert.Null(none.Manifest);
        }

        [Fact]
        public void LayoutStylePicksColumnsRaisesChangesAndRemembersUserChoice()
        {
            var screen = new TestEnvironment.PhoneScreen { IsTablet = false, WidthDip = 411 };
            var settings = new TestEnvironment.SettingsStore();
            var manager = NewManager(screen, settings);
            var changes = new List<CardLayoutStyleInfo>();
            manager.CardLayoutStyleChanged += (s, info) => changes.Add(info);
            manager.Initialize();
            Assert.Equal(2, manager.CurrentStyleInfo.NumOfColumns);
            Assert.Equal(206, manager.CurrentStyleInfo.ApproximateColumnWidthDip);

            screen.IsTablet = true;
            screen.WidthDip = 900;
            Assert.True(manager.UpdateStyle());
            Assert.Equal(4, manager.CurrentStyleInfo.NumOfColumns);
            screen.WidthDip = 1000;
            manager.UpdateStyle();
            Assert.Equal(6, manager.CurrentStyleInfo.NumOfColumns);
            Assert.False(manager.UpdateStyle());
            Assert.Equal(3, changes.Count);

            manager.SetCurrentStyle("TextCardLayoutStyle", setByUser: true);
            Assert.Equal("FourColumnWide", manager.CurrentStyleInfo.LayoutType);
            screen.WidthDip = 800;
            manager.UpdateStyle();
            Assert.Equal("FourColumnSlim", manager.CurrentStyleInfo.LayoutType);
            screen.WidthDip = 500;
            manager.UpdateStyle();
            Assert.Equal(2, manager.CurrentStyleInfo.NumOfColumns);

            var next = NewManager(screen, settings);
            next.Initialize();
            Assert.Equal("TextCardLayoutStyle", next.CurrentStyleName);
        }

        private static CardLayoutStyleManager NewManager(IScreen screen, ISettingsContainer settings)
        {
            var manager = new CardLayoutStyleManager(settings);
            manager.RegisterCardLayoutStyle(new StandardCardLayoutStyle(new TestEnvironment.Strings(), screen));
            manager.RegisterCardLayoutStyle(new TextCardLayoutStyle(new TestEnvironment.Strings(), screen));
            return manager;
        }

        [Fact]
        public void LaunchUriParsesCustomSchemeAndBareQuery()
        {
            var parts = ProtocolUriUtil.ParseCustomProtocolUri("app://restart/here?Page=Events&x=a%3Db");
            Assert.Equal("app", parts.Scheme);
            Assert.Equal("restart", parts.Host);
            Assert.Equal("here", parts.Path);
            Assert.Equal("Events", parts.Parameters["page"]);
            Assert.Equal("a=b", parts.Parameters["x"]);

            var bare = ProtocolUriUtil.ParseCustomProtocolUri("a=1&&b=2&c");
            Assert.Equal(ProtocolUriUtil.DefaultController, bare.Host);
            Assert.Equal(ProtocolUriUtil.DefaultCommand, bare.Path);
            Assert.Equal(2, bare.Parameters.Count);
        }
    }
}
