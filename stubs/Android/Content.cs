// Stand-in for Android.Content, Android.Content.Res, Android.Net, Android.OS, Android.Util and
// Android.Preferences: contexts, intents, resources, bundles and preferences as plain objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Hosting;
using System.Text.Json;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly System.Uri uri;
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
            System.Uri.TryCreate(text, UriKind.Absolute, out uri);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme => uri?.Scheme ?? (text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null);

        public string Host => uri?.Host;

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

    }

    /// <summary>
    /// A message to a handler; SendToTarget delivers it.
    /// </summary>
    public class Message : Java.Lang.Object
    {
        public object Obj { get; set; }

        public Action<Message> Target { get; set; }

        public void SendToTarget() => Target?.Invoke(this);
    }

    public enum BuildVersionCodes
    {
        Q = 29
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; }
        public int SmallestScreenWidthDp { get; set; }
        public int ScreenWidthDp { get; set; }
    }

    /// <summary>
    /// The app's resources: strings by id or name, the display and the configuration.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics => Host.Current.DisplayMetrics;

        public Configuration Configuration => Host.Current.Configuration;

        public string GetString(int id) => ResourceTable.GetString(id);

        public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.IdOf(defType, name);

        public class Theme : Java.Lang.Object
        {
        }
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ClearTask = 0x00008000
    }

    public enum IntentUriType
    {
        Scheme = 1
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri data)
        {
            Action = action;
            Data = data;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public Type ComponentType { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public string Package { get; private set; }
        public Intent Selector { get; set; }
        public string Type { get; private set; }
        public List<string> Categories { get; } = new List<string>();
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            ComponentType = null;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Intent value)
        {
            Extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var v) ? v as string : null;

        /// <summary>
        /// The app that takes this intent on the device, or null when none does.
        /// </summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager packageManager) => Host.Current.Resolve(this);

        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
        }

        /// <summary>
        /// Reads an intent: URI (intent://host/path#Intent;scheme=s;package=p;S.key=value;end).
        /// </summary>
        public static Intent ParseUri(string uri, IntentUriType flags)
        {
            var hash = uri.IndexOf("#Intent;", StringComparison.Ordinal);
            if (!uri.StartsWith("intent:", StringComparison.Ordinal) || hash < 0 || !uri.EndsWith(";end", StringComparison.Ordinal))
            {
                throw new Java.Net.URISyntaxException("Not an intent URI: " + uri);
            }

            var intent = new Intent(ActionView);
            var scheme = "http";
            foreach (var part in uri.Substring(hash + 8, uri.Length - hash - 12).Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = part.Split('=', 2);
                var value = pair.Length > 1 ? System.Uri.UnescapeDataString(pair[1]) : null;
                if (pair[0] == "scheme") scheme = value;
                else if (pair[0] == "package") intent.Package = value;
                else if (pair[0] == "action") intent.Action = value;
                else if (pair[0].StartsWith("S.")) intent.Extras[pair[0].Substring(2)] = value;
            }

            return intent.SetData(Android.Net.Uri.Parse(scheme + ":" + uri.Substring(7, hash - 7)));
        }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        void Apply();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// Preferences kept in a JSON file of the device's data folder, so they last across starts.
    /// </summary>
    internal class FileSharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly string file;
        private readonly Dictionary<string, string> values;

        public FileSharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? v : defValue;

        public ISharedPreferencesEditor Edit() => this;

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            values[key] = value;
            return this;
        }

        public void Apply()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string DownloadService = "download";

        public virtual Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        public virtual Android.Content.Res.Resources.Theme Theme { get; } = new Android.Content.Res.Resources.Theme();

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => Host.Current.PackageName;

        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public virtual void StartActivity(Intent intent) => Host.Current.StartActivity(this, intent);

        public object GetSystemService(string name) => name == DownloadService ? Host.Current.DownloadManager : null;
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper(Context baseContext)
        {
            BaseContext = baseContext;
        }

        public Context BaseContext { get; }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context) => Host.Current.Preferences;
    }
}
