using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using Google.Android.Material.Tabs;
using Plugins.Communities.Views.Android;
using Plugins.Events.Views.Android;
using Plugins.Learning.Views.Android;
using Plugins.Samples.Views.Android;
using Shared.Android.Infrastructure;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Constants;
using Shared.Core.Infrastructure.Launch;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Settings;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Shared.Android.Views
{
    /// <summary>
    /// The main screen: one hub at a time, picked from the bottom bar. It takes the app's links:
    /// the relaunch link restarts the app on the hub that was shown, a web link opens as the
    /// navigator opens it.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, LaunchMode = LaunchMode.SingleTask)]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = NavigationUrlConstants.Scheme, DataHost = NavigationUrlConstants.RestartHost)]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "https")]
    public class ChromeActivity : AppCompatActivity, INavigationHandler
    {
        private const string CurrentHubKey = "ChromeCurrentHub";

        private BaseFragment[] hubs;
        private TabLayout bottomBar;
        private int currentHub = -1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (!Startup.IsCompleted)
            {
                Startup.Run(Application.Context);
            }

            SetContentView(Resource.Layout.activity_chrome);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.main_toolbar));
            hubs = new BaseFragment[] { new CommunityHubFragment(), new EventHubFragment(), new SampleHubFragment(), new LearningHubFragment() };
            bottomBar = FindViewById<TabLayout>(Resource.Id.chrome_bottom_bar);
            foreach (var hub in hubs)
            {
                bottomBar.AddTab(bottomBar.NewTab().SetText(hub.ViewModel.Title));
            }

            bottomBar.TabSelected += (sender, e) => ShowHub(e.Tab.Position);
            var restart = IsRestart(Intent);
            var stored = Locator.Instance.Resolve<ISettingsContainer>().GetValueOrDefault(CurrentHubKey, "0");
            bottomBar.GetTabAt(restart && int.TryParse(stored, out var hubIndex) && hubIndex < hubs.Length ? hubIndex : 0).Select();
            if (!restart)
            {
                OpenLink(Intent);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            OpenLink(intent);
        }

        public bool HandleNavigation(Type viewModelType, object parameters = null, bool animated = true)
        {
            return currentHub >= 0 && hubs[currentHub] is INavigationHandler handler && handler.HandleNavigation(viewModelType, parameters, animated);
        }

        private static bool IsRestart(Intent intent)
        {
            var data = intent?.Data?.ToString();
            var parts = ProtocolUriUtil.ParseCustomProtocolUri(data);
            return data != null && parts.Scheme == NavigationUrlConstants.Scheme && parts.Host == NavigationUrlConstants.RestartHost;
        }

        private void OpenLink(Intent intent)
        {
            if (intent?.Action == Intent.ActionView && intent.Data != null && !IsRestart(intent) && Uri.TryCreate(intent.Data.ToString(), UriKind.Absolute, out var uri))
            {
                Locator.Instance.Resolve<INavigator>().NavigateTo(uri, null, null, true, null);
            }
        }

        private void ShowHub(int position)
        {
            currentHub = position;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.chrome_content, hubs[position]).Commit();
            SupportActionBar.Title = bottomBar.GetTabAt(position).Text;
            Locator.Instance.Resolve<ISettingsContainer>().AddOrUpdateValue(CurrentHubKey, position.ToString());
        }
    }
}
