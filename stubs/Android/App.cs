// Stand-in for Android.App and AndroidX activities and fragments: the host drives their lifecycle.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Hosting;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application() : base(null)
        {
        }

        /// <summary>
        /// The application's context, set when the host creates the application.
        /// </summary>
        public static Context Context { get; internal set; }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : ContextThemeWrapper
    {
        public Activity() : base(null, 0)
        {
        }

        public Intent Intent { get; set; }

        public bool IsDestroyed { get; private set; }

        public bool IsFinishing { get; private set; }

        public bool IsResumed { get; private set; }

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public View ContentView { get; private set; }

        public string Title { get; set; }

        public bool HasTitle { get; private set; } = true;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
            IsResumed = true;
        }

        protected virtual void OnPause()
        {
            IsResumed = false;
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
            IsDestroyed = true;
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void Finish()
        {
            IsFinishing = true;
            Host.Current.Finish(this);
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            HasTitle = featureId != WindowFeatures.NoTitle;
            return true;
        }

        public void SetContentView(int layoutResId)
        {
            ContentView = LayoutInflater.From(this).Inflate(layoutResId, null);
        }

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => Host.Current.Post(action);

        // Lifecycle entry points for the host.
        internal void PerformCreate(Bundle state) => OnCreate(state);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    public enum DownloadVisibility
    {
        VisibleNotifyCompleted = 1
    }

    /// <summary>
    /// Records the downloads that the app asks for.
    /// </summary>
    public class DownloadManager : Java.Lang.Object
    {
        public List<Request> Enqueued { get; } = new List<Request>();

        public long Enqueue(Request request)
        {
            Enqueued.Add(request);
            Host.Current.Record("download " + request.Uri + " -> " + request.Destination);
            return Enqueued.Count;
        }

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri)
            {
                Uri = uri;
            }

            public Android.Net.Uri Uri { get; }
            public string MimeType { get; private set; }
            public string Title { get; private set; }
            public string Destination { get; private set; }
            public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

            public void AllowScanningByMediaScanner()
            {
            }

            public Request SetMimeType(string mimeType)
            {
                MimeType = mimeType;
                return this;
            }

            public Request AddRequestHeader(string header, string value)
            {
                Headers[header] = value;
                return this;
            }

            public Request SetTitle(string title)
            {
                Title = title;
                return this;
            }

            public Request SetDescription(string description) => this;

            public Request SetNotificationVisibility(DownloadVisibility visibility) => this;

            public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
            {
                Destination = dirType + "/" + subPath;
                return this;
            }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        public Context Context { get; private set; }

        public Android.App.Activity Activity => Context as Android.App.Activity ?? (Context as ContextWrapper)?.BaseContext as Android.App.Activity;

        public View View { get; private set; }

        public bool IsAdded => Context != null;

        public bool IsResumed { get; private set; }

        public bool IsVisible => IsAdded && View != null && View.Parent != null;

        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(() => Activity);

        private FragmentManager childFragmentManager;

        public virtual void OnAttach(Context context)
        {
            Context = context;
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
            IsResumed = true;
        }

        public virtual void OnPause()
        {
            IsResumed = false;
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
            Context = null;
        }

        public void StartActivity(Intent intent) => Host.Current.StartActivity(Context, intent);

        internal void PerformCreateView(ViewGroup container)
        {
            View = OnCreateView(LayoutInflater.From(Context), container, null);
            if (View != null)
            {
                container.AddView(View);
                OnViewCreated(View, null);
            }
        }

        internal void PerformDestroyView()
        {
            if (IsResumed)
            {
                OnPause();
            }

            if (View != null)
            {
                (View.Parent as ViewGroup)?.RemoveView(View);
                OnDestroyView();
                View = null;
            }
        }
    }

    /// <summary>
    /// Shows one fragment at a time in a container: replacing one detaches the old one's view,
    /// and the fragment itself stays alive until its activity is destroyed.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly Func<Android.App.Activity> activity;
        private readonly Dictionary<int, Fragment> shown = new Dictionary<int, Fragment>();
        private readonly HashSet<Fragment> attached = new HashSet<Fragment>();

        public FragmentManager(Func<Android.App.Activity> activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Replace(int containerViewId, Fragment fragment)
        {
            var host = activity();
            var container = host.FindViewById<ViewGroup>(containerViewId) ?? throw new InvalidOperationException("No container view " + containerViewId);
            if (shown.TryGetValue(containerViewId, out var old))
            {
                if (old == fragment)
                {
                    return;
                }

                old.PerformDestroyView();
            }

            shown[containerViewId] = fragment;
            if (attached.Add(fragment))
            {
                fragment.OnAttach(host);
                fragment.OnCreate(null);
            }

            fragment.PerformCreateView(container);
            if (host.IsResumed)
            {
                fragment.OnResume();
            }
        }

        internal void Resume(bool resume)
        {
            foreach (var fragment in shown.Values)
            {
                if (resume && !fragment.IsResumed) fragment.OnResume();
                if (!resume && fragment.IsResumed) fragment.OnPause();
                fragment.ChildFragmentManager.Resume(resume);
            }
        }

        internal void DestroyAll()
        {
            foreach (var fragment in attached)
            {
                fragment.ChildFragmentManager.DestroyAll();
                fragment.PerformDestroyView();
                fragment.OnDestroy();
                fragment.OnDetach();
            }

            attached.Clear();
            shown.Clear();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> actions = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            actions.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public int Commit()
        {
            actions.ForEach(a => a());
            return 0;
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(() => this);

        private FragmentManager supportFragmentManager;

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.Resume(true);
        }

        protected override void OnPause()
        {
            SupportFragmentManager.Resume(false);
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.DestroyAll();
            base.OnDestroy();
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }

        public bool DisplayHomeAsUp { get; private set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
    }

    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = new ActionBar();
            toolbar.ActionBar = SupportActionBar;
        }
    }
}
