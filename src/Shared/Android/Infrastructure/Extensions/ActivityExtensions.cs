using System;
using Android.App;

namespace Shared.Android.Infrastructure.Extensions
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// Runs the action on the activity's UI thread unless the activity is gone by then.
        /// </summary>
        public static void RunOnUiThreadIfNotDestroyed(this Activity activity, Action action)
        {
            if (activity == null || activity.IsDestroyed)
            {
                return;
            }

            activity.RunOnUiThread(() =>
            {
                if (!activity.IsDestroyed)
                {
                    action();
                }
            });
        }
    }
}
