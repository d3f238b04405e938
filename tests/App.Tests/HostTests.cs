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
            Assert.Contains("tabs(chrome_bottom_bar): [Communities]  Events  Samples  Learning", screen);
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
    

        [Fact]
        public void CommunitiesHubPagesOnScrollSearchesAndActsOnItsMenu()
        {
            var host = Boot();
            Assert.Equal(12, Cards(host.Screen()));
            host.Scroll();
            var screen = host.Screen();
            Assert.Equal(15, Cards(screen));
            Assert.Contains("Missing something?", screen);

            host.Tap("tab 2");
            host.Search("game coders");
            screen = host.Screen();
            Assert.Equal(1, Cards(screen));
            Assert.Contains("Game Coders", screen);

            host.OpenMenu();
            Assert.Contains("menu: All topics | Contribute a community | Contribute a collection", host.Screen());
            host.Tap("Contribute a community");
            Assert.Contains("web: https://appsite.example/powerapps/contributing?path=_communities&title=Add a community", host.Screen());
            host.Back();
            host.OpenMenu();
            host.Tap("All topics");
            Assert.Contains("== TopicsActivity", host.Screen());
        }

        [Fact]
        public void EventsHubShowsUpcomingAndPastSearchesAndActsOnItsMenu()
        {
            var host = Boot();
            host.Tap("Events");
            var screen = host.Screen();
            Assert.Contains("[Upcoming]  Past  tab 3", screen);
            Assert.Contains("Azure future summit 1", screen);
            host.Tap("Past");
            Assert.Contains("Devops past summit 1", host.Screen());
            host.Tap("tab 3");
            host.Search("seattle");
            Assert.All(host.Screen().Split('\n').Where(l => l.Contains("card [")), l => Assert.Contains("Seattle", l));
            host.OpenMenu();
            host.Tap("Contribute an event");
            Assert.Contains("web: https://appsite.example/powerapps/contributing?path=_events&title=Add an event", host.Screen());
        }

        [Fact]
        public void SamplesHubShowsItsFeedSearchesAndActsOnItsMenu()
        {
            var host = Boot();
            host.Tap("Samples");
            Assert.Equal(12, Cards(host.Screen()));
            host.Tap("tab 2");
            host.Search("dotnet pack");
            Assert.Contains("Dotnet sample pack", host.Screen());
            host.Search("sample 11");
            host.Tap("Missing something?");
            Assert.Contains("web: https://appsite.example/powerapps/contributing?title=samples", host.Screen());
            host.Back();
            host.OpenMenu();
            host.Tap("Contribute a sample");
            Assert.Contains("web: https://appsite.example/powerapps/contributing?path=_samples&title=Add a sample", host.Screen());
        }

        [Fact]
        public void LinksOpenTheirPluginsCollectionOrTheWebScreenAndCardsOpenTheirContent()
        {
            var host = Boot();
            host.OpenUrl("https://eventsapp.example/app/api/events/collections/azure-series");
            var screen = host.Screen();
            Assert.Contains("== EventCollectionActivity", screen);
            Assert.Equal(3, Cards(screen));
            host.OpenUrl("https://other.example/page");
            Assert.Contains("web: https://other.example/page", host.Screen());
            host.Back();
            host.Tap("Azure starter communities");
            Assert.Contains("== CommunityCollectionActivity", host.Screen());
            host.Back();
            host.Tap("AI Circle");
            Assert.Contains("web: https://hub.example/communities/ai-circle", host.Screen());
        }

        [Fact]
        public void WebScreenShowsHostActsOnMenuWalksHistoryAndHandlesPagesRequests()
        {
            var host = Boot();
            host.OpenUrl("https://other.example/start");
            var screen = host.Screen();
            Assert.Contains("https://other.example\n", screen);
            host.OpenMenu();
            Assert.Contains("menu: Refresh | Share | Open in browser | Report", host.Screen());
            host.Tap("Share");
            Assert.Contains("> share: https://other.example/start", host.Screen());
            host.OpenMenu();
            host.Tap("Open in browser");
            Assert.Contains("> browser: https://other.example/start", host.Screen());
            host.OpenMenu();
            host.Tap("Report");
            Assert.Contains("> browser: https://appsite.example/powerapps/contributing", host.Screen());
            var web = host.WebView;
            host.OpenMenu();
            host.Tap("Refresh");
            Assert.Equal(2, web.LoadCount);

            host.Do(() => web.ClickLink("https://other.example/next"));
            host.Do(() => web.ClickLink("mailto:team@other.example"));
            Assert.Contains("> mailto-app: mailto:team@other.example", host.Screen());
            host.Do(() => web.ClickLink("intent://scan/#Intent;scheme=zxing;package=app.scanner;S.browser_fallback_url=https%3A%2F%2Fother.example%2Fscanner;end"));
            Assert.Contains("> browser: https://other.example/scanner", host.Screen());
            host.Do(() => web.OpenWindow("https://login.other.example/", true));
            Assert.Equal("https://login.other.example/", host.WebView.Url);
            host.Back();
            Assert.Same(web, host.WebView);
            Assert.Contains("web: https://other.example/next", host.Screen());
            host.Back();
            Assert.Contains("web: https://other.example/start", host.Screen());
            host.Do(() => web.OpenWindow("https://login.other.example/", true));
            host.Do(() => host.WebView.ClickLink("https://login.other.example/?next=https://appsite.example/"));
            Assert.NotSame(web, host.WebView);
            host.Do(() => host.WebView.ClickLink("https://appsite.example/signed-in"));
            Assert.Same(web, host.WebView);

            host.Do(() => web.EnterFullScreen());
            screen = host.Screen();
            Assert.Contains("orientation: Landscape\n  video: full screen, screen kept on", screen);
            Assert.DoesNotContain("web: ", screen);
            host.Do(() => web.ExitFullScreen());
            screen = host.Screen();
            Assert.Contains("orientation: Portrait", screen);
            Assert.Contains("web: https://other.example/start", screen);
            Assert.DoesNotContain("video", screen);

            host.Do(() => web.StartDownload("https://other.example/files/guide.pdf", null, "application/pdf"));
            Assert.Contains("> permission granted", host.Screen());
            host.Do(() => web.StartDownload("https://other.example/files/guide.pdf", null, "application/pdf"));
            var records = host.Screen();
            Assert.Contains("> download https://other.example/files/guide.pdf -> Download/guide.pdf", records);
            Assert.Contains("> toast: Downloading File", records);
            host.Back();
            Assert.Contains("== ChromeActivity", host.Screen());
        }

        [Fact]
        public void OfflineLoadShowsNetworkErrorAndRetryReloadsOnline()
        {
            var host = Boot();
            host.IsOnline = false;
            host.Tap("Samples");
            var screen = host.Screen();
            Assert.Contains("No connection", screen);
            Assert.Equal(0, Cards(screen));
            host.IsOnline = true;
            host.Tap("Retry");
            screen = host.Screen();
            Assert.DoesNotContain("No connection", screen);
            Assert.Equal(12, Cards(screen));
        }

        [Fact]
        public void FollowingATopicAddsItsHubTabAndUnfollowingRemovesIt()
        {
            var host = Boot();
            host.Tap("Events");
            host.Tap("Communities");
            host.OpenMenu();
            host.Tap("All topics");
            host.Tap("DevOps");
            Assert.Contains("DevOps ✓", host.Screen());
            host.Back();
            Assert.Contains("[My communities]  DevOps  tab 3", host.Screen());
            host.Tap("Events");
            Assert.Contains("[Upcoming]  Past  DevOps  tab 4", host.Screen());
            host.OpenMenu();
            host.Tap("All topics");
            host.Tap("DevOps");
            host.Back();
            Assert.Contains("[Upcoming]  Past  tab 3", host.Screen());
            host.Tap("Communities");
            Assert.Contains("[My communities]  tab 2", host.Screen());
        }

        [Fact]
        public void TabletGridHasSixColumnsWithCardsInTheirCells()
        {
            var host = Boot(widthDp: 1000, tablet: true);
            var cells = host.Screen().Split('\n').Where(l => l.Contains("card [")).Select(l => l.Substring(l.IndexOf('[') + 1, l.IndexOf(']') - l.IndexOf('[') - 1)).ToList();
            Assert.Equal("32,32 624x296", cells[0]);
            Assert.Equal(3, cells.Select(c => c.Split(',')[0]).Distinct().Count());
            Assert.Contains("688,32 624x624", cells);
        }

        [Fact]
        public void LearningHubShowsItsFeedSearchesActsOnItsMenuOpensPathsAndGainsTopicTabs()
        {
            var host = Boot();
            host.Tap("Learning");
            var screen = host.Screen();
            Assert.Equal(12, Cards(screen));
            Assert.Contains("Missing something?", screen);
            host.Tap("tab 2");
            host.Search("ai path");
            Assert.Equal(1, Cards(host.Screen()));
            host.OpenMenu();
            host.Tap("Contribute a collection");
            Assert.Contains("web: https://appsite.example/powerapps/contributing?path=_learning%2Fcollections&title=Add a learning path", host.Screen());

            host.OpenUrl("https://portal.example/app/api/learning/collections/ai-path");
            screen = host.Screen();
            Assert.Contains("== LearningPathActivity", screen);
            Assert.Equal(3, Cards(screen));
            host.Back();

            host.OpenMenu();
            host.Tap("All topics");
            host.Tap("Artificial Intelligence");
            host.Back();
            Assert.Contains("[Learning]  AI  tab 3", host.Screen());
        }

        private static int Cards(string screen) => screen.Split('\n').Count(l => l.Contains("card ["));
    }
}
