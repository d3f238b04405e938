// Stand-in for Android.Runtime and the activity/application attributes of Xamarin.Android.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
    }
}

namespace Android.Content
{
    /// <summary>
    /// The VIEW intents (by scheme and host) that an activity answers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Standard,
        SingleTop,
        SingleTask,
        Multiple = Standard
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    /// <summary>
    /// The device's package manager; Intent.ResolveActivity asks the host which app takes an
    /// intent.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
    }
}
