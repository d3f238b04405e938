// Part of the Android stand-in: the host plays the device. It boots the app (Application.OnCreate,
// then the launcher activity), keeps the activity stack, runs the UI thread, prints the current
// screen as text and performs a user's taps, typing, back, VIEW intents and scrolling.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Tabs;

namespace Android.Hosting
{
    public class Host
    {
        private static readonly string[] OtherAppSchemes = { "mailto", "tel", "sms", "geo", "market" };

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly List<Activity> stack = new List<Activity>();
        private readonly List<string> records = new List<string>();
        private readonly UiContext uiContext;
        private Assembly app;
        private PopupMenu popup;

        public Host(string market = "en-us", int widthDp = 411, bool tablet = false, string dataDirectory = null)
        {
            Current = this;
            _ = HttpRequests.Active;
            uiContext = new UiContext(this);
            DataDirectory = dataDirectory ?? Path.Combine(Path.GetTempPath(), "app-device-" + Guid.NewGuid().ToString("N"));
            var parts = market.Split('-');
            Configuration = new Android.Content.Res.Configuration
            {
                Locale = new Java.Util.Locale(parts[0], parts.Length > 1 ? parts[1].ToUpperInvariant() : string.Empty),
                ScreenWidthDp = widthDp,
                SmallestScreenWidthDp = tablet ? Math.Max(600, Math.Min(widthDp, 800)) : Math.Min(widthDp, 411),
            };
            DisplayMetrics = new Android.Util.DisplayMetrics { Density = 2, WidthPixels = widthDp * 2, HeightPixels = 1600 };
            Preferences = new FileSharedPreferences(Path.Combine(DataDirectory, "shared_prefs.json"));
        }

        public static Host Current { get; private set; }

        public string DataDirectory { get; }

        public string PackageName { get; private set; } = "app";

        public Android.Util.DisplayMetrics DisplayMetrics { get; }

        public Android.Content.Res.Configuration Configuration { get; }

        public ISharedPreferences Preferences { get; }

        public DownloadManager DownloadManager { get; } = new DownloadManager();

        public HashSet<string> GrantedPermissions { get; } = new HashSet<string>();

        public bool IsOnline { get; set; } = true;

        /// <summary>
        /// How long the UI thread must be quiet before the app counts as idle.
        /// </summary>
        public int IdleMilliseconds { get; set; } = 300;

        public Application Application { get; private set; }

        public IReadOnlyList<Activity> Activities => stack;

        public Activity CurrentActivity => stack.LastOrDefault();

        public static Type ViewType(string name)
        {
            return typeof(View).Assembly.GetTypes().Concat(Current?.app?.GetTypes() ?? Type.EmptyTypes)
                .FirstOrDefault(t => t.Name == name && typeof(View).IsAssignableFrom(t));
        }

        /// <summary>
        /// Notes what happened outside the app (other apps started, toasts, downloads) for the
        /// next screen.
        /// </summary>
        public void Record(string line) => records.Add(line);

        /// <summary>
        /// Creates the app's Application and starts its launcher activity.
        /// </summary>
        public void Boot(Assembly appAssembly, string resDirectory)
        {
            app = appAssembly;
            ResourceTable.Load(appAssembly, resDirectory);
            var manifest = Path.Combine(resDirectory, "..", "Properties", "AndroidManifest.xml");
            if (File.Exists(manifest))
            {
                PackageName = (string)XDocument.Load(manifest).Root.Attribute("package") ?? PackageName;
            }

            Run(() =>
            {
                var applicationType = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
                Application = applicationType != null ? (Application)Activator.CreateInstance(applicationType) : new Application();
                Application.Context = Application;
                Application.OnCreate();
                var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Launch(launcher, new Intent("android.intent.action.MAIN"));
            });
        }

        /// <summary>
        /// As on a device, the activity starts once the caller's work on the UI thread is done.
        /// </summary>
        public void StartActivity(Context from, Intent intent) => Post(() => StartActivity(intent, fromOtherApp: false));

        /// <summary>
        /// Starts what takes the intent. A web link that the app itself sends goes to the browser
        /// (the user's pick when the app also takes such links); one from another app may open
        /// the app.
        /// </summary>
        private void StartActivity(Intent intent, bool fromOtherApp)
        {
            if (intent.ComponentType != null)
            {
                Launch(intent.ComponentType, intent);
                return;
            }

            var web = intent.Data?.Scheme == "http" || intent.Data?.Scheme == "https";
            var own = intent.Action == Intent.ActionView && intent.Data != null && (fromOtherApp || !web) ? OwnActivityFor(intent.Data) : null;
            if (own != null)
            {
                if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                {
                    foreach (var activity in stack.ToList())
                    {
                        Finish(activity);
                    }
                }

                Launch(own, intent);
                return;
            }

            if (intent.Action == Intent.ActionChooser && intent.Extras.TryGetValue(Intent.ExtraIntent, out var target) && target is Intent shared)
            {
                Record("share: " + shared.GetStringExtra(Intent.ExtraText));
                return;
            }

            var component = Resolve(intent);
            Record(component == null ? "no app for " + (intent.Data?.ToString() ?? intent.Action) : $"{component.PackageName}: {intent.Data}");
        }

        /// <summary>
        /// Which app of the device takes an intent: the app itself for its own activities, the
        /// browser for web links, other apps for mail, phone, maps and store links.
        /// </summary>
        public ComponentName Resolve(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                return new ComponentName(PackageName, intent.ComponentType.FullName);
            }

            var scheme = intent.Data?.Scheme;
            if (intent.Action == Intent.ActionSend)
            {
                return new ComponentName("share", "ShareActivity");
            }

            if (intent.Action != Intent.ActionView || scheme == null)
            {
                return null;
            }

            if (scheme == "http" || scheme == "https")
            {
                return new ComponentName("browser", "BrowserActivity");
            }

            if (OwnActivityFor(intent.Data) is Type own)
            {
                return new ComponentName(PackageName, own.FullName);
            }

            return OtherAppSchemes.Contains(scheme) ? new ComponentName(scheme + "-app", "ViewActivity") : null;
        }

        public void Finish(Activity activity)
        {
            var wasTop = activity == CurrentActivity;
            if (!stack.Remove(activity))
            {
                return;
            }

            if (activity.IsResumed)
            {
                activity.PerformPause();
            }

            activity.PerformStop();
            activity.PerformDestroy();
            if (wasTop && CurrentActivity != null && !CurrentActivity.IsResumed)
            {
                CurrentActivity.PerformResume();
            }
        }

        public void Post(Action action) => queue.Add(action);

        internal void ShowPopup(PopupMenu menu) => popup = menu;

        internal void DismissPopup(PopupMenu menu)
        {
            if (popup == menu)
            {
                popup = null;
            }
        }

        /// <summary>
        /// Runs an action on the UI thread, then everything it leads to until the app is idle.
        /// </summary>
        public void Run(Action action)
        {
            Post(action);
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(uiContext);
            try
            {
                var idle = System.Diagnostics.Stopwatch.StartNew();
                while (idle.ElapsedMilliseconds < IdleMilliseconds)
                {
                    if (queue.TryTake(out var next, 20))
                    {
                        next();
                        idle.Restart();
                    }
                    else if (HttpRequests.Active > 0)
                    {
                        idle.Restart();
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        // The user's actions.

        public string Tap(string text)
        {
            string result = null;
            Run(() => result = PerformTap(text));
            return result;
        }

        /// <summary>
        /// Taps the screen's more-actions button.
        /// </summary>
        public string OpenMenu()
        {
            var button = Visible(CurrentActivity?.ContentView).OfType<ImageButton>()
                .LastOrDefault(b => ResourceTable.NameOf("id", b.Id)?.Contains("more", StringComparison.OrdinalIgnoreCase) == true);
            return button == null ? "no menu on this screen" : Tap(ResourceTable.NameOf("id", button.Id));
        }

        public void Back() => Run(() =>
        {
            if (popup != null)
            {
                popup = null;
            }
            else
            {
                CurrentActivity?.OnBackPressed();
            }
        });

        public bool Search(string text)
        {
            var done = false;
            Run(() =>
            {
                var field = Visible(CurrentActivity?.ContentView).OfType<EditText>().FirstOrDefault();
                if (field != null)
                {
                    field.Text = text;
                    field.OnEditorAction(Android.Views.InputMethods.ImeAction.Search);
                    done = true;
                }
            });
            return done;
        }

        /// <summary>
        /// A VIEW intent for a link, as another app sends it.
        /// </summary>
        public void OpenUrl(string url) => Run(() => StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)), fromOtherApp: true));

        public void Scroll() => Run(() =>
        {
            Visible(CurrentActivity?.ContentView).OfType<RecyclerView>().LastOrDefault()?.ScrollToEnd();
        });

        /// <summary>
        /// The page the screen shows: the top web view, or the one whose video plays full screen.
        /// </summary>
        public WebView WebView => Visible(CurrentActivity?.ContentView)
            .Select(v => v as WebView ?? (v as WebView.FullScreenVideo)?.Page).LastOrDefault(w => w != null);

        /// <summary>
        /// Runs an action against the app on the UI thread (for a page's own doings in a WebView).
        /// </summary>
        public void Do(Action action) => Run(action);

        public string Screen()
        {
            var text = new StringBuilder();
            var activity = CurrentActivity;
            if (activity == null)
            {
                text.AppendLine("(no activity: the app is closed)");
            }
            else
            {
                text.AppendLine("== " + activity.GetType().Name);
                if (activity.RequestedOrientation != ScreenOrientation.Unspecified)
                {
                    text.AppendLine("orientation: " + activity.RequestedOrientation);
                }

                Print(activity.ContentView, text);
            }

            if (popup != null)
            {
                text.AppendLine("menu: " + string.Join(" | ", popup.Items.Where(i => i.IsVisible).Select(i => ((MenuItem)i).Title)));
            }

            foreach (var record in records)
            {
                text.AppendLine("> " + record);
            }

            records.Clear();
            return text.ToString();
        }

        private string PerformTap(string text)
        {
            var item = popup?.Items.FirstOrDefault(i => i.IsVisible && string.Equals(((MenuItem)i).Title, text, StringComparison.OrdinalIgnoreCase));
            if (item != null)
            {
                popup.PerformClick(item);
                return null;
            }

            var views = Visible(CurrentActivity?.ContentView).ToList();
            var tab = views.OfType<TabLayout>().SelectMany(t => t.Tabs).FirstOrDefault(t => string.Equals(TabName(t), text, StringComparison.OrdinalIgnoreCase));
            if (tab != null)
            {
                tab.Select();
                return null;
            }

            var target = views.FirstOrDefault(v => v is TextView t && string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(v => v is TextView t && t.Text != null && t.Text.Contains(text, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(v => v.Id != 0 && ResourceTable.NameOf("id", v.Id) == text);
            for (var view = target; view != null; view = view.Parent)
            {
                if (view.IsClickable)
                {
                    view.PerformClick();
                    return null;
                }
            }

            return "nothing to tap: " + text;
        }

        private void Launch(Type type, Intent intent)
        {
            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Standard;
            var existing = mode == LaunchMode.SingleTask ? stack.LastOrDefault(a => a.GetType() == type)
                : mode == LaunchMode.SingleTop && CurrentActivity?.GetType() == type ? CurrentActivity : null;
            if (existing != null)
            {
                foreach (var above in stack.Skip(stack.IndexOf(existing) + 1).Reverse().ToList())
                {
                    Finish(above);
                }

                existing.Intent = intent;
                existing.PerformNewIntent(intent);
                if (!existing.IsResumed)
                {
                    existing.PerformResume();
                }

                return;
            }

            popup = null;
            if (CurrentActivity?.IsResumed == true)
            {
                CurrentActivity.PerformPause();
            }

            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            stack.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
        }

        private Type OwnActivityFor(Android.Net.Uri data)
        {
            return app?.GetTypes().FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(Intent.ActionView) && f.DataScheme == data.Scheme && (f.DataHost == null || f.DataHost == data.Host)));
        }

        /// <summary>
        /// A tab's text, or "tab N" for a tab without text (an icon tab).
        /// </summary>
        private static string TabName(TabLayout.Tab tab) => string.IsNullOrEmpty(tab.Text) ? "tab " + (tab.Position + 1) : tab.Text;

        private static IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return root;
            foreach (var view in root.Children.SelectMany(Visible))
            {
                yield return view;
            }
        }

        private static void Print(View view, StringBuilder text, int depth = 0)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var indent = new string(' ', depth * 2);
            var id = view.Id != 0 ? ResourceTable.NameOf("id", view.Id) : null;
            switch (view)
            {
                case TabLayout tabs:
                    text.AppendLine(indent + $"tabs({id}): " + string.Join("  ", tabs.Tabs.Select(t => t.Position == tabs.SelectedTabPosition ? "[" + TabName(t) + "]" : TabName(t))));
                    return;
                case WebView web:
                    text.AppendLine(indent + $"web: {web.Url} (loads: {web.LoadCount})");
                    break;
                case WebView.FullScreenVideo video:
                    text.AppendLine(indent + "video: full screen" + (video.KeepScreenOn ? ", screen kept on" : string.Empty));
                    break;
                case RecyclerView list:
                    foreach (var card in list.Children)
                    {
                        var texts = Visible(card).OfType<TextView>().Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t));
                        text.AppendLine(indent + $"card [{card.Left},{card.Top} {card.Width}x{card.Height}] " + string.Join(" | ", texts));
                    }

                    return;
                case EditText edit:
                    text.AppendLine(indent + $"edit({id}): " + (string.IsNullOrEmpty(edit.Text) ? "<" + edit.Hint + ">" : edit.Text));
                    return;
                case TextView label when !string.IsNullOrEmpty(label.Text):
                    text.AppendLine(indent + (view.IsClickable ? "[" + label.Text + "]" : label.Text));
                    break;
                case ImageButton _ when id != null:
                    text.AppendLine(indent + $"({id})");
                    break;
                case ProgressBar progress:
                    text.AppendLine(indent + $"progress {progress.Progress}%");
                    break;
                case AndroidX.AppCompat.Widget.Toolbar toolbar when toolbar.ActionBar?.Title != null:
                    text.AppendLine(indent + "title: " + toolbar.ActionBar.Title);
                    break;
            }

            foreach (var child in view.Children)
            {
                Print(child, text, depth + (view is ViewGroup && view.Children.Count() > 1 ? 1 : 0));
            }
        }

        /// <summary>
        /// Counts the HTTP requests under way in the process, from the HTTP client's diagnostics.
        /// </summary>
        private sealed class HttpRequests : IObserver<System.Diagnostics.DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            private static int active;

            static HttpRequests()
            {
                System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(new HttpRequests());
            }

            public static int Active => active;

            public void OnNext(System.Diagnostics.DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    listener.Subscribe(this, (name, _, _) => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
                }
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key.EndsWith(".Start", StringComparison.Ordinal)) Interlocked.Increment(ref active);
                if (value.Key.EndsWith(".Stop", StringComparison.Ordinal)) Interlocked.Decrement(ref active);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        private class UiContext : SynchronizationContext
        {
            private readonly Host host;

            public UiContext(Host host)
            {
                this.host = host;
            }

            public override void Post(SendOrPostCallback d, object state) => host.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }
    }
}
