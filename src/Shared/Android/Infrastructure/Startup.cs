using Android.Content;
using Android.Preferences;
using Shared.Android.Infrastructure.Localization;
using Shared.Android.Infrastructure.Navigation;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Networking;
using Shared.Core.Infrastructure.Screen;
using Shared.Core.Infrastructure.Settings;
using Xamarin.Essentials;

namespace Shared.Android.Infrastructure
{
    /// <summary>
    /// The app's start: the market's configuration, the platform's services and the app's own,
    /// all registered in the locator.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// False until the start has run in this process (a view restored before then relaunches
        /// the app).
        /// </summary>
        public static bool IsCompleted { get; set; }

        public static void Run(Context context)
        {
            var locator = Locator.Instance;
            var marketization = new AndroidMarketization(context);
            var configuration = new PrebuiltDictionaryConfigurationManager(marketization);
            configuration.InitializeAsync().GetAwaiter().GetResult();

            locator.RegisterSingleton<IConfigurationManager>(configuration);
            locator.RegisterSingleton<INetworkManager>(new NetworkManager { IsNetworkAvailable = () => Connectivity.NetworkAccess == NetworkAccess.Internet });
            locator.RegisterSingleton<ISettingsContainer>(new SharedPreferencesSettings(PreferenceManager.GetDefaultSharedPreferences(context)));
            locator.RegisterSingleton<IScreen>(new AndroidScreen(context));
            locator.RegisterSingleton<IStrings>(new AndroidStrings(context));
            locator.RegisterSingleton<IDataStore>(new DataStore());
            locator.RegisterSingleton<INavigator>(new Navigator());
            App.Registrations.RegisterServices(locator);

            locator.Resolve<IFavoritesManager>().CheckMarket();
            IsCompleted = true;
        }
    }
}
