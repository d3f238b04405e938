/*
 * Supplies the WebView callbacks used by WebContentActivity, each holding a reference to that
 * activity. The view client keeps http and https navigation inside the WebView and closes any
 * popup when a first-party URL loads. It hands other schemes to installed apps, parses intent:
 * URIs, and falls back to their browser_fallback_url in a Custom Tab or browser, or to the store
 * page of the intent's package. The chrome client opens popups as a second WebView over the
 * content, shows fullscreen views in landscape and drives the progress bar. The download listener
 * either requests storage permission or queues the file with the system DownloadManager.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Browser.CustomTabs;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Shared.Android.Infrastructure.Navigation;
using Shared.Android.Views;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Extensions;
using ContentResolver = Android.Content.ContentResolver;
using File = System.IO.File;
using Uri = Android.Net.Uri;

namespace Shared.Android.Views
{
    public class InAppWebViewClient : WebViewClient
    {
        public WebContentActivity Activity { get; set; }

        public Dictionary<string, string> CustomHeaders { get; set; }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Returning true cancels the navigation, so a request without a URL is dropped.
            if (request.Url == null)
            {
                return true;
            }

            // StartsWith matches both http and https. Returning false lets the WebView load the
            // page itself, and a URL that IsFirstPartyUrl accepts also closes an open popup so the
            // main WebView is visible again.
            if (request.Url.Scheme.StartsWith("http"))
            {
                if (request.Url.ToString().IsFirstPartyUrl())
                {
                    if (Activity.PopWebView != null)
                    {
                        Activity.PopWebView.Visibility = ViewStates.Gone;
                        Activity.ChromeLayout.RemoveView(Activity.PopWebView);
                        Activity.PopWebView.Destroy();
                        Activity.PopWebView = null;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                var packageManager = Activity.PackageManager;
                // A non-http scheme such as mailto: or tel: is first tried as a plain view intent;
                // if an installed app resolves it, that app opens and the WebView does not load
                // it.
                var intent = new Intent(Intent.ActionView).SetData(request.Url);
                if (intent.ResolveActivity(packageManager) != null)
                {
                    Activity.StartActivity(intent);
                    return true;
                }

                if (request.Url.Scheme == "intent")
                {
                    try
                    {
                        // Turns an intent: URI into the intent it encodes. Adding the browsable
                        // category and clearing the component and selector limits it to activities
                        // that accept links from a browser, instead of a named component.
                        var webIntent = Intent.ParseUri(request.Url.ToString(), IntentUriType.Scheme);
                        webIntent.AddCategory(Intent.CategoryBrowsable);
                        webIntent.SetComponent(null);
                        webIntent.Selector = null;
                        if (webIntent.ResolveActivity(Activity.PackageManager) != null)
                        {
                            Activity.StartActivity(webIntent);
                            return true;
                        }

                        // The fallback URL opens outside the WebView, in a Custom Tab or the
                        // browser, rather than in this page.
                        var fallbackUrl = webIntent.GetStringExtra("browser_fallback_url");
                        if (fallbackUrl != null)
                        {
                            OverrideUrlLoading(view, Uri.Parse(fallbackUrl));
                            return true;
                        }

                        // When nothing handles the intent and it carries no fallback, the store
                        // details page for its package opens, provided a store app resolves it.
                        var marketIntent = new Intent(Intent.ActionView).SetData(Uri.Parse("market://details?id=" + webIntent.Package));
                        if (marketIntent.ResolveActivity(packageManager) != null)
                        {
                            Activity.StartActivity(marketIntent);
                            return true;
                        }
                    }
                    catch (Java.Net.URISyntaxException)
                    {
                    }
                    catch (UriFormatException)
                    {
                    }
                }
            }

            // Reached for unhandled schemes and for parse failures, so the navigation is cancelled
            // without feedback.
            return true;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // This client also serves the popup, so when a page finishes at the fixed
            // login-success address the popup closes and the main WebView shows again.
            if (url.Contains("https://disqus.com/next/login-success/") && Activity.PopWebView != null)
            {
                Activity.PopWebView.Visibility = ViewStates.Gone;
                Activity.ChromeLayout.RemoveView(Activity.PopWebView);
                Activity.PopWebView.Destroy();
                Activity.PopWebView = null;
            }

            base.OnPageFinished(view, url);
        }

        private void OverrideUrlLoading(WebView view, Uri uri)
        {
            // ConnectAndInitialize returns false when no Custom Tabs service can be bound for the
            // chosen package; in that case NavigationUtils opens the URL.
            if (CustomTabsClient.ConnectAndInitialize(view.Context, CustomTabsHelper.GetPackageNameToUse(view.Context)))
            {
                var builder = new CustomTabsIntent.Builder();
                builder.AddDefaultShareMenuItem();
                builder.SetShowTitle(false);

                var customTabsIntent = builder.Build();
                CustomTabsHelper.AddKeepAliveExtra(view.Context, customTabsIntent.Intent);
                // NewTask is needed because the intent is launched from the WebView's context, and
                // ClearTask starts that task fresh.
                customTabsIntent.Intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                customTabsIntent.Intent.SetPackage(CustomTabsHelper.GetPackageNameToUse(view.Context));
                customTabsIntent.LaunchUrl(view.Context, uri);
            }
            else
            {
                NavigationUtils.NavigateToUrl(view.Context, new System.Uri(uri.ToString()), true);
            }
        }
    }

    public class InAppWebChromeClient : WebChromeClient
    {
        private readonly FrameLayout.LayoutParams matchParentLayout = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        private View customView;
        private ScreenOrientation originalScreenOrientation;

        public WebContentActivity Activity { get; set; }

        public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            // Only dialog or user-gesture requests get a popup. Any other request goes to the base
            // method, which returns false, so no window is created.
            if (isDialog || isUserGesture)
            {
                // The popup uses the application context and is added to ChromeLayout on top of
                // the content with match-parent bounds.
                Activity.PopWebView = new WebView(Activity.ApplicationContext);
                Activity.PopWebView.VerticalScrollBarEnabled = false;
                Activity.PopWebView.HorizontalScrollBarEnabled = false;
                Activity.PopWebView.SetWebViewClient(new InAppWebViewClient { Activity = Activity });
                Activity.PopWebView.Settings.JavaScriptEnabled = true;
                Activity.PopWebView.Settings.SavePassword = true;
                Activity.PopWebView.Settings.SaveFormData = true;
                Activity.PopWebView.Settings.UserAgentString = Activity.PopWebView.Settings.UserAgentString.Replace("; wv", string.Empty);
                Activity.PopWebView.LayoutParameters = matchParentLayout;
                Activity.ChromeLayout.AddView(Activity.PopWebView);
                ((WebView.WebViewTransport)resultMsg.Obj).WebView = Activity.PopWebView;
                resultMsg.SendToTarget();
                return true;
            }
            return base.OnCreateWindow(view, isDialog, isUserGesture, resultMsg);
        }

        /// <summary>
        /// A fullscreen view, such as video, is laid over ChromeLayout and keeps the screen on. The
        /// current orientation is saved, landscape is forced, and the regular content is hidden.
        /// </summary>
        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {
            customView = view;
            view.LayoutParameters = matchParentLayout;
            if (Activity.ChromeLayout != null)
            {
                Activity.ChromeLayout.AddView(view);
                customView.KeepScreenOn = true;
                originalScreenOrientation = Activity.RequestedOrientation;
                Activity.RequestedOrientation = ScreenOrientation.Landscape;
                if (Activity.ContentLayout != null)
                {
                    Activity.ContentLayout.Visibility = ViewStates.Gone;
                }
            }
        }

        public override void OnHideCustomView()
        {
            if (Activity.ContentLayout != null)
            {
                Activity.ContentLayout.Visibility = ViewStates.Visible;
            }

            if (Activity.ChromeLayout != null && customView != null)
            {
                customView.KeepScreenOn = false;
                Activity.ChromeLayout.RemoveView(customView);
            }

            // Restores the orientation that OnShowCustomView saved and drops the custom view
            // reference.
            Activity.RequestedOrientation = originalScreenOrientation;
            customView = null;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            if (Activity.ProgressBar != null)
            {
                // For example, progress 40 makes a hidden bar visible, and 100 hides it; the bar
                // value is set in both cases.
                if ((newProgress < 100) && Activity.ProgressBar.Visibility == ViewStates.Gone)
                {
                    Activity.ProgressBar.Visibility = ViewStates.Visible;
                }
                else if (newProgress == 100)
                {
                    Activity.ProgressBar.Visibility = ViewStates.Gone;
                }

                Activity.ProgressBar.Progress = newProgress;
            }

            base.OnProgressChanged(view, newProgress);
        }
    }

    public class InAppDownloadListener : Java.Lang.Object, IDownloadListener
    {
        public WebContentActivity Activity { get; set; }

        public void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
        {
            // Without write permission nothing is downloaded in this call; only the permission
            // request is issued.
            if (ContextCompat.CheckSelfPermission(Activity.ApplicationContext, global::Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(Activity, new string[] { global::Android.Manifest.Permission.WriteExternalStorage }, 1);
            }
            else
            {
                //prepare the request
                var request = new DownloadManager.Request(Uri.Parse(url));
                request.AllowScanningByMediaScanner();
                request.SetMimeType(mimetype);

                //add the cookies
                var cookie = CookieManager.Instance.GetCookie(url);
                // Forwards the page's cookies and user agent, so the DownloadManager request
                // carries the same session as the WebView.
                request.AddRequestHeader("cookie", cookie);
                //add a User-Agent
                request.AddRequestHeader("User-Agent", userAgent);

                //guess the filename - get this using URLUtil.GuessFileName (uses content-disposition and content-type when available)
                var filename = URLUtil.GuessFileName(url, contentDisposition, mimetype);
                // The guessed filename serves both as the notification title and as the file name
                // in the public Downloads directory.
                request.SetTitle(filename);

                request.SetDescription("Downloading file...");
                // The system notification stays visible through the download and after it
                // completes.
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);

                request.SetDestinationInExternalPublicDir(global::Android.OS.Environment.DirectoryDownloads, filename);

                var downloadManager = (DownloadManager)Application.Context.GetSystemService(Context.DownloadService);
                // The id returned by Enqueue is not kept, so progress is shown only through the
                // system notification.
                downloadManager.Enqueue(request);
                Toast.MakeText(Application.Context, "Downloading File", ToastLength.Long).Show();
            }
        }
    }
}
