/*
 * Hosts an in-app browser screen made of a toolbar, a progress bar, a swipe-to-refresh wrapper and
 * a WebView with JavaScript, DOM storage, cookies and popup windows enabled. The toolbar shows
 * either the scheme and host of the original URL or a referrer and title line. InitializeView
 * finds the views and wires the handlers. InitializeOnce then applies the view model settings,
 * installs the Webkit clients and loads the URL. Those clients receive this activity so they can
 * drive the progress bar, the popup WebView and fullscreen video. A back press closes a popup
 * first, then goes back in history, and only then leaves.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Browser.CustomTabs;
using Google.Android.Material.AppBar;
using Newtonsoft.Json;
using Shared.Android.Infrastructure;
using Shared.Android.Infrastructure.Extensions;
using Shared.Android.Infrastructure.Navigation;
using Shared.Android.Infrastructure.Utilities;
using Shared.Android.ViewModels;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Infrastructure.Screen;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.ViewModels;
using Xamarin.Essentials;
using ContentResolver = Android.Content.ContentResolver;
using NavigationUrlConstants = Shared.Core.Infrastructure.Constants.NavigationUrlConstants;
using StringExtensions = Shared.Core.Infrastructure.Extensions.StringExtensions;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Uri = Android.Net.Uri;

namespace Shared.Android.Views
{
    /// <summary>
    /// SingleTop reuses an instance already on top instead of stacking another one. Declaring
    /// screen size and orientation changes keeps the activity and its WebView alive across rotation
    /// rather than recreating them.
    /// </summary>
    [Activity(Label = "WebContentActivity",
                   LaunchMode = LaunchMode.SingleTop,
                   ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                   ParentActivity = typeof(ChromeActivity))]
    public class WebContentActivity : BaseActivity<WebContentViewModel>
    {
        internal FrameLayout ChromeLayout { get; set; }

        internal LinearLayout ContentLayout { get; set; }

        internal AppBarLayout AppBar { get; set; }

        internal TextView UrlTextView { get; set; }

        internal ImageView ConnectionSecurityImageView { get; set; }

        internal ProgressBar ProgressBar { get; set; }

        internal AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout SwipeRefreshLayout { get; set; }

        internal WebView WebView { get; set; }

        /// <summary>
        /// Second WebView created by InAppWebChromeClient for new-window requests and laid over
        /// ChromeLayout; it is null when no popup is open. Whichever code closes it removes it from
        /// ChromeLayout, destroys it and clears this property.
        /// </summary>
        internal WebView PopWebView { get; set; }

        internal ImageButton MoreActionsButton { get; set; }

        /// <summary>
        /// Filled on the first InitializeOnce from the view model URL, and kept if it is already
        /// set.
        /// </summary>
        internal String InitialUrl { get; set; }

        protected override bool WindowNoTitle => true;

        protected override void InitializeView(Bundle savedInstanceState)
        {          
            var screen = Locator.Instance.Resolve<IScreen>();
            // Phones are locked to portrait, while tablets keep free rotation.
            if (!screen.IsTablet)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            SetContentView(Resource.Layout.activity_web_content);

            ChromeLayout = FindViewById<FrameLayout>(Resource.Id.chrome_layout);
            ContentLayout = FindViewById<LinearLayout>(Resource.Id.content_layout);

            AppBar = FindViewById<AppBarLayout>(Resource.Id.app_bar);

            // The using block disposes only the managed toolbar wrapper; the Java toolbar remains
            // the support action bar.
            using (var toolbar = FindViewById<Toolbar>(Resource.Id.main_toolbar))
            {
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            UrlTextView = FindViewById<TextView>(Resource.Id.url_text_view);
            ConnectionSecurityImageView = FindViewById<ImageView>(Resource.Id.connection_security);

            ProgressBar = FindViewById<ProgressBar>(Resource.Id.progress_bar);
            ProgressBar.Max = 100;

            SwipeRefreshLayout = FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            // Removing the handler before adding it keeps it attached once if InitializeView runs
            // again on the same instance.
            SwipeRefreshLayout.Refresh -= OnSwipeRefreshLayout;
            SwipeRefreshLayout.Refresh += OnSwipeRefreshLayout;

            WebView = FindViewById<WebView>(Resource.Id.web_view);
            // After recreation, restores the back and forward history and page state that
            // OnSaveInstanceState stored.
            if (savedInstanceState != null)
            {
                WebView.RestoreState(savedInstanceState);
            }

            MoreActionsButton = FindViewById<ImageButton>(Resource.Id.more_actions_button);
            MoreActionsButton.Click -= OnMoreActionsButtonClicked;
            MoreActionsButton.Click += OnMoreActionsButtonClicked;
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Pausing the page and its JavaScript timers stops background work. PauseTimers
            // applies to every WebView in the process, so OnResume must resume them.
            WebView.OnPause();
            WebView.PauseTimers();
        }

        protected override void OnResume()
        {
            base.OnResume();

            WebView.OnResume();
            WebView.ResumeTimers();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (PopWebView != null)
            {
                PopWebView.Destroy();
                PopWebView = null;
            }

            // Loading a blank page, stopping, and detaching the clients and download listener
            // before Destroy drops the callbacks that point back into this activity.
            WebView.LoadUrl("about:blank");
            WebView.StopLoading();
            WebView.SetWebChromeClient(null);
            WebView.SetWebViewClient(null);
            WebView.SetDownloadListener(null);
            WebView.Destroy();
            WebView = null;
        }

        protected override void InitializeOnce(Bundle savedInstanceState)
        {
            base.InitializeOnce(savedInstanceState);

            if (ViewModel.ShowUrl)
            {
                ConnectionSecurityImageView.Visibility = ViewStates.Visible;

                try
                {
                    var uri = Uri.Parse(ViewModel.OriginalUrl);
                    UrlTextView.Text = uri.Scheme + "://" + uri.Host;
                }
                catch
                {
                    UrlTextView.Text = ViewModel.OriginalUrl;
                }
            }
            else
            {
                ConnectionSecurityImageView.Visibility = ViewStates.Gone;
                // Without the URL display, the security icon is hidden and the toolbar shows the
                // referrer and title joined through StringExtensions.Concat with the " / "
                // separator.
                UrlTextView.Text = StringExtensions.Concat(" / ", ViewModel.Referrer, ViewModel.Title);
            }

            // Pull-to-refresh is turned off for any URL that contains this fixed host string, and
            // stays on for all others.
            SwipeRefreshLayout.Enabled = !ViewModel.Url.Contains("arcgis.com");

            CookieManager.Instance.SetAcceptCookie(true);
            // The third-party cookie setting only exists from API 21 onward.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                CookieManager.Instance.SetAcceptThirdPartyCookies(WebView, true);
            }

            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.LoadWithOverviewMode = true;
            WebView.Settings.UseWideViewPort = true;
            WebView.Settings.SetAppCacheEnabled(true);
            // Popups need both this flag and multiple-window support; together they make the
            // WebView call InAppWebChromeClient.OnCreateWindow.
            WebView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            WebView.Settings.SetSupportMultipleWindows(true);
            // Removes the "; wv" token that marks the user agent as an embedded WebView; the popup
            // WebView does the same.
            WebView.Settings.UserAgentString = WebView.Settings.UserAgentString.Replace("; wv", string.Empty);

            WebView.SetWebViewClient(
                new InAppWebViewClient
                {
                    Activity = this,
                    CustomHeaders = ViewModel.CustomHeaders
                });

            WebView.SetWebChromeClient(
                new InAppWebChromeClient
                {
                    Activity = this,
                });

            WebView.SetDownloadListener(
                new InAppDownloadListener
                {
                    Activity = this,
                });

            // Records the first URL this activity loads; an existing value is left untouched.
            if (InitialUrl == null)
            {
                InitialUrl = ViewModel.Url;
            }

            WebView.LoadUrl(ViewModel.Url);
        }

        /// <summary>
        /// Releases the managed wrappers and unhooks handlers. The null-conditional calls skip
        /// WebViews that OnDestroy has already destroyed and nulled.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                WebView?.Dispose();
                PopWebView?.Dispose();
                AppBar?.Dispose();
                ConnectionSecurityImageView?.Dispose();

                if (SwipeRefreshLayout != null)
                {
                    SwipeRefreshLayout.Refresh -= OnSwipeRefreshLayout;
                    SwipeRefreshLayout.Dispose();
                }

                if (MoreActionsButton != null)
                {
                    MoreActionsButton.Click -= OnMoreActionsButtonClicked;
                    MoreActionsButton.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override WebContentViewModel CreateViewModel()
        {
            // The view model is resolved from the locator and given the data store before the base
            // activity uses it.
            var viewModel = Locator.Instance.Resolve<WebContentViewModel>();
            viewModel.Init(Locator.Instance.Resolve<IDataStore>());
            return viewModel;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Stores the back and forward list in the bundle so InitializeView or
            // OnRestoreInstanceState can restore it.
            WebView.SaveState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            WebView.RestoreState(savedInstanceState);
        }


        private void OnSwipeRefreshLayout(object sender, EventArgs e)
        {
            try
            {
                // The spinner is cleared in finally, so it stops even if Reload throws. It clears
                // as soon as the reload is requested, not when the page finishes.
                WebView.Reload();
            }
            finally
            {
                SwipeRefreshLayout.Refreshing = false;
            }
        }

        private void OnMoreActionsButtonClicked(object sender, EventArgs e)
        {
            // The theme wrapper styles the popup menu, which is anchored to the more-actions
            // button.
            var popup = new PopupMenu(new ContextThemeWrapper(this, Resource.Style.AppTheme_Popup), MoreActionsButton);
            popup.Inflate(Resource.Menu.web_content_title_menu);

            // Share is shown only with a share URL and open-in-browser only with an original URL;
            // edit-in-browser is always hidden.
            popup.Menu.FindItem(Resource.Id.action_share).SetVisible(!string.IsNullOrWhiteSpace(ViewModel.ShareUrl));
            popup.Menu.FindItem(Resource.Id.action_open_in_browser).SetVisible(!string.IsNullOrWhiteSpace(ViewModel.OriginalUrl));
            popup.Menu.FindItem(Resource.Id.action_edit_in_browser).SetVisible(false);
            // Each click builds a new popup with its own handler, so handlers do not pile up on
            // one menu.
            popup.MenuItemClick += OnPopupMenuItemClicked;
            popup.Show();
        }

        public override void OnBackPressed()
        {
            // Closing an open popup takes priority over history navigation and leaving the
            // activity.
            if (PopWebView != null)
            {
                PopWebView.Visibility = ViewStates.Gone;
                ChromeLayout.RemoveView(PopWebView);
                PopWebView.Destroy();
                PopWebView = null;
            }
            else if (WebView.CanGoBack())
            {
                WebView.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        private void OnPopupMenuItemClicked(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            var itemId = e.Item.ItemId;
            if (itemId == Resource.Id.action_refresh)
            {
                WebView.Reload();
            }
            else if (itemId == Resource.Id.action_share)
            {
                StartActivity(ShareHelper.GetShareIntent(string.Empty, string.Empty, ViewModel.ShareUrl));
            }
            else if (itemId == Resource.Id.action_open_in_browser)
            {
                // The System.Uri constructor throws UriFormatException for a relative or malformed
                // OriginalUrl.
                Locator.Instance.Resolve<INavigator>().NavigateToExternalBrowser(new System.Uri(ViewModel.OriginalUrl), WebView.Context);
            }
            else if (itemId == Resource.Id.action_edit_in_browser)
            {
                Locator.Instance.Resolve<INavigator>().NavigateToExternalBrowser(new System.Uri(ViewModel.EditUrl), WebView.Context);
            }
            else if (itemId == Resource.Id.action_report)
            {
                var title = ViewModel.Title;
                // The report link is built from the page title, with null passed as the first
                // argument.
                var url = Locator.Instance.Resolve<IUrls>().GetContributingUrl(null, title);

                Locator.Instance.Resolve<INavigator>().NavigateToExternalBrowser(new System.Uri(url), WebView.Context);
            }
        }
    }
}
