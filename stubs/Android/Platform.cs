// Stand-in for AndroidX.Core permissions, AndroidX.Browser custom tabs, the Android side of
// Xamarin.Essentials (Connectivity, Platform) and Microsoft.AppCenter.Crashes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Hosting;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static global::Android.Content.PM.Permission CheckSelfPermission(Context context, string permission)
        {
            return Host.Current.GrantedPermissions.Contains(permission) ? global::Android.Content.PM.Permission.Granted : global::Android.Content.PM.Permission.Denied;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Asks the user; the device's user grants every permission asked for.
        /// </summary>
        public static void RequestPermissions(global::Android.App.Activity activity, string[] permissions, int requestCode)
        {
            foreach (var permission in permissions)
            {
                Host.Current.GrantedPermissions.Add(permission);
                Host.Current.Record("permission granted: " + permission);
            }
        }
    }
}

namespace AndroidX.Browser.CustomTabs
{
    public class CustomTabsClient : Java.Lang.Object
    {
        /// <summary>
        /// Binds to a browser's custom tabs service; the device has no such service.
        /// </summary>
        public static bool ConnectAndInitialize(Context context, string packageName) => false;
    }

    public class CustomTabsIntent : Java.Lang.Object
    {
        private CustomTabsIntent(Intent intent)
        {
            Intent = intent;
        }

        public Intent Intent { get; }

        public void LaunchUrl(Context context, global::Android.Net.Uri url)
        {
            Intent.SetData(url);
            context.StartActivity(Intent);
        }

        public class Builder : Java.Lang.Object
        {
            private bool showTitle = true;

            public Builder AddDefaultShareMenuItem() => this;

            public Builder SetShowTitle(bool show)
            {
                showTitle = show;
                return this;
            }

            public CustomTabsIntent Build() => new CustomTabsIntent(new Intent(Intent.ActionView).PutExtra("android.support.customtabs.extra.TITLE_VISIBILITY", showTitle));
        }
    }
}

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None = 1,
        Internet = 4
    }

    public static class Connectivity
    {
        /// <summary>
        /// The device's network, as the host's network setting says.
        /// </summary>
        public static NetworkAccess NetworkAccess => Host.Current == null || Host.Current.IsOnline ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public static class Platform
    {
        /// <summary>
        /// The activity on top of the stack.
        /// </summary>
        public static global::Android.App.Activity CurrentActivity => Host.Current?.CurrentActivity;
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static List<Exception> TrackedErrors { get; } = new List<Exception>();

        /// <summary>
        /// Records the error (there is no crash service here) and logs it.
        /// </summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            TrackedErrors.Add(exception);
            Console.Error.WriteLine("[Crashes] " + exception.GetType().Name + ": " + exception.Message);
        }
    }
}
