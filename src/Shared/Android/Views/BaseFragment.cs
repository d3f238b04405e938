/*
 * Inflates the layout whose resource id a subclass supplies, or creates an empty FrameLayout when
 * that id is zero or negative, and keeps that root view until the view is destroyed. It also
 * carries the view model its host assigns. When attached, it wraps the context with the app
 * locale. If startup has not completed, it instead attaches with the raw context and fires a view
 * intent that restarts the app at its current location and clears the existing task.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Shared.Android.Infrastructure;
using Shared.Android.Infrastructure.Extensions;
using Shared.Android.Infrastructure.Localization;
using Shared.Android.Interfaces;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Constants;
using Shared.Core.ViewModels;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Shared.Android.Views
{
    public abstract class BaseFragment : Fragment, IViewWithViewModel
    {
        private View view;

        protected abstract int FragmentId { get; }

        /// <inheritdoc />
        public IViewModel ViewModel { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflating with a null root skips the container's layout parameters and leaves the
            // view unattached, because the fragment manager adds the returned view to the
            // container itself.
            this.view = this.FragmentId <= 0 ? new FrameLayout(this.Context) : inflater.Inflate(this.FragmentId, null);

            return this.view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Disposing the wrapper and clearing the field lets the view be collected after each
            // destruction, and OnCreateView builds a fresh one if the fragment shows again.
            this.view.Dispose();
            this.view = null;
        }

        public virtual void OnTrimMemory()
        {
        }

        protected void RelaunchApp()
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(NavigationUrlConstants.RestartToCurrentLocation));
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.ClearTask | ActivityFlags.NewTask);
            this.StartActivity(intent);
        }

        public override void OnAttach(Context context)
        {
            if (!Startup.IsCompleted)
            {
                base.OnAttach(context);

                var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(NavigationUrlConstants.RestartToCurrentLocation));
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.ClearTask | ActivityFlags.NewTask);
                this.StartActivity(intent);
            }
            else
            {
                base.OnAttach(LocaleManager.SetLocale(context));
            }
        }
    }
}
