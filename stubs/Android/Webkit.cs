// Stand-in for Android.Webkit: a WebView that renders nothing. It records the URL and history,
// reports progress and page-finished to its clients, opens pop-up windows and plays full-screen
// video through its chrome client.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Hosting;
using Android.OS;
using Android.Views;

namespace Android.Webkit
{
    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    public interface IDownloadListener
    {
        void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength);
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool SavePassword { get; set; }
        public bool SaveFormData { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 10; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/120.0 Mobile Safari/537.36";
        public bool AppCacheEnabled { get; private set; }
        public bool SupportMultipleWindows { get; private set; }

        public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;

        public void SetSupportMultipleWindows(bool support) => SupportMultipleWindows = support;
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg) => false;

        public virtual void OnShowCustomView(View view, ICustomViewCallback callback)
        {
        }

        public virtual void OnHideCustomView()
        {
        }

        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public interface ICustomViewCallback
        {
            void OnCustomViewHidden();
        }
    }

    public class WebView : ViewGroup
    {
        private readonly List<string> history = new List<string>();
        private int index = -1;
        private FullScreenVideo video;

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        public IDownloadListener DownloadListener { get; private set; }

        public string Url => index >= 0 ? history[index] : null;

        public int LoadCount { get; private set; }

        public bool IsDestroyed { get; private set; }

        public bool IsPaused { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void SetDownloadListener(IDownloadListener listener) => DownloadListener = listener;

        public void LoadUrl(string url)
        {
            history.RemoveRange(index + 1, history.Count - index - 1);
            history.Add(url);
            index = history.Count - 1;
            Load();
        }

        /// <summary>
        /// What a tap on a link of the page does: the client may take it, else the page loads it.
        /// </summary>
        public void ClickLink(string url)
        {
            if (WebViewClient?.ShouldOverrideUrlLoading(this, new Request(url)) != true)
            {
                LoadUrl(url);
            }
        }

        /// <summary>
        /// What a page that opens a window does: the chrome client supplies the window's WebView.
        /// </summary>
        public bool OpenWindow(string url, bool isUserGesture)
        {
            var message = new Message { Obj = new WebViewTransport() };
            message.Target = m => ((WebViewTransport)m.Obj).WebView?.LoadUrl(url);
            return WebChromeClient?.OnCreateWindow(this, false, isUserGesture, message) == true;
        }

        /// <summary>
        /// What a link to a file does: the download listener takes it.
        /// </summary>
        public void StartDownload(string url, string contentDisposition, string mimetype)
        {
            DownloadListener?.OnDownloadStart(url, Settings.UserAgentString, contentDisposition, mimetype, 1024);
        }

        /// <summary>
        /// What the page's video does when it enters full screen: the chrome client gets the
        /// video's view to show.
        /// </summary>
        public void EnterFullScreen()
        {
            video = new FullScreenVideo(this);
            WebChromeClient?.OnShowCustomView(video, video);
        }

        /// <summary>
        /// What the page's video does when it leaves full screen: the chrome client hides its view.
        /// </summary>
        public void ExitFullScreen()
        {
            if (video != null)
            {
                video = null;
                WebChromeClient?.OnHideCustomView();
            }
        }

        public bool CanGoBack() => index > 0;

        public void GoBack()
        {
            if (CanGoBack())
            {
                index--;
                Load();
            }
        }

        public void Reload() => Load();

        public void StopLoading()
        {
        }

        public void Destroy() => IsDestroyed = true;

        public void OnPause() => IsPaused = true;

        public void OnResume() => IsPaused = false;

        public void PauseTimers()
        {
        }

        public void ResumeTimers()
        {
        }

        public void SaveState(Bundle outState) => outState.Values["webview.history"] = (new List<string>(history), index);

        public void RestoreState(Bundle inState)
        {
            if (inState.Values.TryGetValue("webview.history", out var value) && value is ValueTuple<List<string>, int> saved)
            {
                history.Clear();
                history.AddRange(saved.Item1);
                index = saved.Item2;
            }
        }

        private void Load()
        {
            // Leaving the page ends its full-screen video.
            ExitFullScreen();
            LoadCount++;
            WebChromeClient?.OnProgressChanged(this, 10);
            WebChromeClient?.OnProgressChanged(this, 100);
            WebViewClient?.OnPageFinished(this, Url);
        }

        /// <summary>
        /// The view of a video playing full screen, and the callback the app calls once it has
        /// hidden that view.
        /// </summary>
        internal class FullScreenVideo : View, WebChromeClient.ICustomViewCallback
        {
            public FullScreenVideo(WebView page) : base(page.Context)
            {
                Page = page;
            }

            public WebView Page { get; }

            public void OnCustomViewHidden()
            {
                if (Page.video == this)
                {
                    Page.video = null;
                }
            }
        }

        public class WebViewTransport : Java.Lang.Object
        {
            public WebView WebView { get; set; }
        }

        private class Request : IWebResourceRequest
        {
            public Request(string url)
            {
                Url = Android.Net.Uri.Parse(url);
            }

            public Android.Net.Uri Url { get; }
        }
    }

    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public bool AcceptCookie { get; private set; }

        public void SetAcceptCookie(bool accept) => AcceptCookie = accept;

        public void SetAcceptThirdPartyCookies(WebView webview, bool accept)
        {
        }

        /// <summary>
        /// The cookies for a URL; the stand-in's pages set none.
        /// </summary>
        public string GetCookie(string url) => null;
    }

    public static class URLUtil
    {
        /// <summary>
        /// The file name from the content disposition, else the URL's last segment, else
        /// "downloadfile" with an extension for the MIME type.
        /// </summary>
        public static string GuessFileName(string url, string contentDisposition, string mimeType)
        {
            var marker = "filename=";
            var at = contentDisposition?.IndexOf(marker, StringComparison.OrdinalIgnoreCase) ?? -1;
            if (at >= 0)
            {
                return contentDisposition.Substring(at + marker.Length).Trim('"', ' ', ';');
            }

            var segment = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Segments[^1] : string.Empty;
            if (segment.Contains('.'))
            {
                return segment;
            }

            return "downloadfile" + (mimeType == "application/pdf" ? ".pdf" : mimeType == "application/zip" ? ".zip" : ".bin");
        }
    }
}
