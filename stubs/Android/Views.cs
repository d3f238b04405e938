// Stand-in for Android.Views and Android.Widget: views are plain objects in a tree, built from the
// app's layout files by LayoutInflater.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Hosting;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
            ThemeResId = themeResId;
        }

        public int ThemeResId { get; }
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public event EventHandler Click;

        public Context Context { get; }

        public int Id { get; set; }

        public ViewStates Visibility { get; set; }

        public ViewGroup Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public bool KeepScreenOn { get; set; }

        public bool Enabled { get; set; } = true;

        public bool VerticalScrollBarEnabled { get; set; }

        public bool HorizontalScrollBarEnabled { get; set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public bool IsClickable => Click != null;

        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Width = r - l;
            Height = b - t;
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => Find(id) as T;

        internal virtual View Find(int id) => Id == id && id != 0 ? this : null;

        public virtual IEnumerable<View> Children => Enumerable.Empty<View>();
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public override IEnumerable<View> Children => children.ToList();

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => children[index];

        public virtual void AddView(View child)
        {
            (child.Parent as ViewGroup)?.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public void RemoveAllViews()
        {
            foreach (var child in children.ToList())
            {
                RemoveView(child);
            }
        }

        internal override View Find(int id)
        {
            return base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }
            public int Height { get; }
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        Java.Lang.ICharSequence TitleFormatted { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible(bool visible);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);

        IEnumerable<IMenuItem> Items { get; }
    }

    /// <summary>
    /// Builds view trees from res/layout files and menus from res/menu files of the app.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var document = XDocument.Load(ResourceTable.FilePath("layout", resource));
            var view = Build(document.Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        private View Build(XElement element)
        {
            var name = element.Name.LocalName;
            var type = Host.ViewType(name.Substring(name.LastIndexOf('.') + 1)) ?? throw new InvalidOperationException("No view type " + name);
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.Id = ResourceTable.IdOf("id", id.Substring(id.IndexOf('/') + 1));
            }

            var visibility = (string)element.Attribute(AndroidNs + "visibility");
            view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (view is Android.Widget.TextView textView)
            {
                textView.Text = ResourceTable.Resolve((string)element.Attribute(AndroidNs + "text"));
                textView.Hint = ResourceTable.Resolve((string)element.Attribute(AndroidNs + "hint"));
            }

            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                {
                    group.AddView(Build(child));
                }
            }

            return view;
        }

        internal static List<IMenuItem> InflateMenu(int menuRes)
        {
            var document = XDocument.Load(ResourceTable.FilePath("menu", menuRes));
            return document.Root.Elements("item").Select(item =>
            {
                var id = (string)item.Attribute(AndroidNs + "id");
                var visible = (string)item.Attribute(AndroidNs + "visible");
                return (IMenuItem)new Android.Widget.MenuItem(
                    ResourceTable.IdOf("id", id.Substring(id.IndexOf('/') + 1)),
                    ResourceTable.Resolve((string)item.Attribute(AndroidNs + "title")),
                    visible != "false");
            }).ToList();
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        private string text;

        public TextView(Context context) : base(context)
        {
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => text;
            set
            {
                if (text != value)
                {
                    text = value;
                    TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(value));
                }
            }
        }

        public string Hint { get; set; }

        public bool OnEditorAction(Android.Views.InputMethods.ImeAction action)
        {
            var args = new EditorActionEventArgs(action);
            EditorAction?.Invoke(this, args);
            return args.Handled;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(Android.Views.InputMethods.ImeAction actionId)
            {
                ActionId = actionId;
            }

            public Android.Views.InputMethods.ImeAction ActionId { get; }

            public bool Handled { get; set; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;

        public void SetImageBitmap(Android.Graphics.Bitmap bitmap) => Drawable = null;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public int Max { get; set; } = 100;

        public int Progress { get; set; }
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title, bool visible)
        {
            ItemId = itemId;
            Title = title;
            IsVisible = visible;
        }

        public int ItemId { get; }

        public string Title { get; }

        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);

        public bool IsVisible { get; private set; }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }
    }

    /// <summary>
    /// A menu shown over its anchor; the host lists its visible items and taps them.
    /// </summary>
    public class PopupMenu : Java.Lang.Object, IMenu
    {
        private readonly List<IMenuItem> items = new List<IMenuItem>();

        public PopupMenu(Context context, View anchor)
        {
            Anchor = anchor;
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public View Anchor { get; }

        public IMenu Menu => this;

        public IEnumerable<IMenuItem> Items => items;

        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);

        public void Inflate(int menuRes) => items.AddRange(LayoutInflater.InflateMenu(menuRes));

        public void Show() => Host.Current.ShowPopup(this);

        public void Dismiss() => Host.Current.DismissPopup(this);

        public void PerformClick(IMenuItem item)
        {
            Dismiss();
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }
        }
    }

    public enum ToastLength
    {
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Host.Current.Record("toast: " + text);
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Search = 3
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }
}
