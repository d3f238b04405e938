// Stand-in for the AndroidX and Material widgets the app uses: toolbar, app bar, tabs,
// swipe-to-refresh and RecyclerView (which binds every item of its adapter and has its layout
// manager lay them out).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public AndroidX.AppCompat.App.ActionBar ActionBar { get; internal set; }
    }
}

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : ViewGroup
    {
        private readonly List<Tab> tabs = new List<Tab>();

        public TabLayout(Context context) : base(context)
        {
        }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public int TabCount => tabs.Count;

        public int SelectedTabPosition { get; private set; } = -1;

        public IReadOnlyList<Tab> Tabs => tabs;

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab, bool setSelected = false)
        {
            tab.Position = tabs.Count;
            tabs.Add(tab);
            if (setSelected || SelectedTabPosition < 0)
            {
                SelectedTabPosition = tab.Position;
            }
        }

        public void RemoveAllTabs()
        {
            tabs.Clear();
            SelectedTabPosition = -1;
        }

        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        internal void Select(Tab tab)
        {
            SelectedTabPosition = tab.Position;
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
        }

        public class Tab : Java.Lang.Object
        {
            private readonly TabLayout parent;

            internal Tab(TabLayout parent)
            {
                this.parent = parent;
            }

            public int Position { get; internal set; }

            public string Text { get; private set; }

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public void Select() => parent.Select(this);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        private readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        private Adapter adapter;
        private bool atEnd;

        public RecyclerView(Context context) : base(context)
        {
        }

        public LayoutManager Manager { get; private set; }

        public void SetLayoutManager(LayoutManager layout)
        {
            Manager = layout;
            layout.RecyclerView = this;
        }

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter newAdapter)
        {
            adapter = newAdapter;
            adapter.RecyclerView = this;
            Rebind();
        }

        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        /// <summary>
        /// Whether the list can scroll further down (direction 1) or up (-1).
        /// </summary>
        public bool CanScrollVertically(int direction) => direction > 0 ? !atEnd : atEnd;

        /// <summary>
        /// Scrolls to the last item, as a user's fling to the bottom does.
        /// </summary>
        public void ScrollToEnd()
        {
            atEnd = true;
            foreach (var listener in scrollListeners.ToList())
            {
                listener.OnScrolled(this, 0, 1);
            }
        }

        /// <summary>
        /// Creates and binds a holder for every item of the adapter, then lays them out.
        /// </summary>
        internal void Rebind()
        {
            atEnd = false;
            RemoveAllViews();
            for (var position = 0; position < adapter.ItemCount; position++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(position));
                adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }

            Manager?.OnLayoutChildren(this);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => RecyclerView?.Rebind();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            public RecyclerView RecyclerView { get; internal set; }

            /// <summary>
            /// Places the recycler view's children (one for each adapter position, in order).
            /// </summary>
            public abstract void OnLayoutChildren(RecyclerView recyclerView);
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }
    }
}

namespace AndroidX.VectorDrawable.Graphics.Drawable
{
    public class VectorDrawableCompat : global::Android.Graphics.Drawables.Drawable
    {
        private VectorDrawableCompat(int resId) : base(resId)
        {
        }

        public static VectorDrawableCompat Create(global::Android.Content.Res.Resources res, int resId, global::Android.Content.Res.Resources.Theme theme)
        {
            return new VectorDrawableCompat(resId);
        }
    }
}
