using Android.Content;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Screen;
using Shared.Core.Infrastructure.Settings;

namespace Shared.Android.Infrastructure
{
    /// <summary>
    /// Settings kept in the app's shared preferences.
    /// </summary>
    public class SharedPreferencesSettings : ISettingsContainer
    {
        private readonly ISharedPreferences preferences;

        public SharedPreferencesSettings(ISharedPreferences preferences)
        {
            this.preferences = preferences;
        }

        public string GetValueOrDefault(string key, string defaultValue) => preferences.GetString(key, defaultValue);

        public void AddOrUpdateValue(string key, string value) => preferences.Edit().PutString(key, value).Apply();
    }

    /// <summary>
    /// The display: a tablet has a smallest width of 600 dp or more.
    /// </summary>
    public class AndroidScreen : IScreen
    {
        private readonly Context context;

        public AndroidScreen(Context context)
        {
            this.context = context;
        }

        public bool IsTablet => context.Resources.Configuration.SmallestScreenWidthDp >= 600;

        public double WidthDip => context.Resources.DisplayMetrics.WidthPixels / context.Resources.DisplayMetrics.Density;
    }

    /// <summary>
    /// The app's string resources by name; a name without a resource stands for itself.
    /// </summary>
    public class AndroidStrings : IStrings
    {
        private readonly Context context;

        public AndroidStrings(Context context)
        {
            this.context = context;
        }

        public string GetString(string name)
        {
            var id = context.Resources.GetIdentifier(name, "string", context.PackageName);
            return id == 0 ? name : context.Resources.GetString(id);
        }
    }
}
