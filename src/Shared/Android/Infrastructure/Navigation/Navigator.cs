using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Shared.Android.ViewModels;
using Shared.Android.Views;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Models;
using Shared.Core.ViewModels;
using Xamarin.Essentials;

namespace Shared.Android.Infrastructure.Navigation
{
    /// <summary>
    /// Opens screens: the activity that shows a view model, a plugin's collection screen for the
    /// links it handles, the web screen for any other link. Parameters go through IDataStore.
    /// </summary>
    public class Navigator : INavigator
    {
        public const string ParametersKey = "Parameters";

        private static readonly IPluginSetup[] Plugins =
        {
            new global::Plugins.Communities.PluginSetup(),
            new global::Plugins.Events.PluginSetup(),
            new global::Plugins.Samples.PluginSetup(),
            new global::Plugins.Learning.PluginSetup(),
        };

        private static Context Context => (Context)Platform.CurrentActivity ?? Application.Context;

        private static IDataStore DataStore => Locator.Instance.Resolve<IDataStore>();

        public void NavigateTo(Type viewModelType, object parameters = null, bool animated = true)
        {
            if (Platform.CurrentActivity is INavigationHandler handler && handler.HandleNavigation(viewModelType, parameters, animated))
            {
                return;
            }

            DataStore.Put(ParametersKey, parameters);
            Context.StartActivity(new Intent(Context, ActivityFor(viewModelType)));
        }

        public void NavigateTo(Uri uri, IDictionary<string, string> properties = null, string referrer = null, bool showUrl = true, Dictionary<string, string> customHeaders = null)
        {
            string title = null;
            properties?.TryGetValue("Title", out title);
            foreach (var plugin in Plugins)
            {
                if (plugin.CanHandleUrl(uri.ToString(), out var viewModelType))
                {
                    DataStore.Put(BaseContentCollectionViewModel.UrlKey, uri.ToString());
                    DataStore.Put(BaseContentCollectionViewModel.TitleKey, title);
                    Context.StartActivity(new Intent(Context, ActivityFor(viewModelType)));
                    return;
                }
            }

            DataStore.Put(WebContentViewModel.UrlKey, uri.ToString());
            DataStore.Put(WebContentViewModel.TitleKey, title);
            DataStore.Put(WebContentViewModel.ReferrerKey, referrer);
            DataStore.Put(WebContentViewModel.ShowUrlKey, showUrl);
            DataStore.Put(WebContentViewModel.CustomHeadersKey, customHeaders);
            Context.StartActivity(new Intent(Context, typeof(WebContentActivity)));
        }

        public void NavigateToExternalBrowser(Uri uri, object context)
        {
            NavigationUtils.NavigateToUrl(context as Context ?? Context, uri, true);
        }

        /// <summary>
        /// The activity of the app whose view model is of the given type.
        /// </summary>
        public static Type ActivityFor(Type viewModelType)
        {
            return typeof(Navigator).Assembly.GetTypes().FirstOrDefault(t =>
                typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && ViewModelTypeOf(t) == viewModelType)
                ?? throw new ArgumentException("No screen for " + viewModelType.Name);
        }

        private static Type ViewModelTypeOf(Type activityType)
        {
            for (var type = activityType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(BaseActivity<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }

            return null;
        }
    }

    public static class NavigationUtils
    {
        /// <summary>
        /// Opens a link in another app (the browser) or, when external is false, in the app.
        /// </summary>
        public static void NavigateToUrl(Context context, Uri uri, bool external)
        {
            if (!external)
            {
                Locator.Instance.Resolve<INavigator>().NavigateTo(uri, null, null, true, null);
                return;
            }

            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString()));
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }

    public static class CustomTabsHelper
    {
        private const string KeepAliveExtra = "android.support.customtabs.extra.KEEP_ALIVE";

        /// <summary>
        /// The package of the browser that opens web links, or null when there is none.
        /// </summary>
        public static string GetPackageNameToUse(Context context)
        {
            var probe = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("http://www.example.com"));
            return probe.ResolveActivity(context.PackageManager)?.PackageName;
        }

        /// <summary>
        /// Asks the browser to keep the app's process alive while the tab shows.
        /// </summary>
        public static void AddKeepAliveExtra(Context context, Intent intent)
        {
            intent.PutExtra(KeepAliveExtra, context.PackageName);
        }
    }
}
