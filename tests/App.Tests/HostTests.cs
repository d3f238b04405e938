using System;
using System.IO;
using System.Linq;
using Android.Hosting;
using Shared.Android.Infrastructure;
using Shared.Android.Views;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Configuration;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The app as the device runs it: booted by the Android stand-in's host against the content
    /// service stand-in.
    /// </summary>
    public class HostTests
    {
        private static Host Boot(string market = "en-us", int widthDp = 411, bool tablet = false, string data = null)
        {
            _ = TestEnvironment.Server;
            var host = new Host(market, widthDp, tablet, data);
            host.Boot(typeof(Shared.Android.MainApplication).Assembly, Path.Combine(AppContext.BaseDirectory, "Resources"));
            return host;
        }

        [Fact]
        public void StartShowsTheHubsForTheMarketOrTheFallback()
        {
            var screen = Boot("de-de").Screen();
            Assert.Contains("== ChromeActivity", screen);
            Assert.Contains("tabs(chrome_bottom_bar): [Communities]  Events  Samples", screen);
            Assert.Contains("Azure Builders", screen);
            Assert.Equal("de-de", Locator.Instance.Resolve<IConfigurationManager>().Custom.GetString("Market"));

            Boot("xx-xx");
            Assert.Equal("en-us", Locator.Instance.Resolve<IConfigurationManager>().Custom.GetString("Market"));
        }

        [Fact]
        public void FragmentAttachedBeforeStartCompletedRelaunchesTheApp()
        {
            var host = Boot();
            var first = host.CurrentActivity;
            host.Tap("Events");
            Startup.IsCompleted = false;
            host.Tap("Samples");

            Assert.True(Startup.IsCompleted);
            Assert.Single(host.Activities);
            Assert.NotSame(first, host.CurrentActivity);
            Assert.Contains("tabs(chrome_bottom_bar): Communities  Events  [Samples]", host.Screen());
        }
    }
}
