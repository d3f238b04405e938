/*
 * Shows a generic error panel inside a given parent view whenever an error context raises an
 * error, and removes the panel when the context resets. The constructor inflates the panel without
 * attaching it, subscribes to the context's OnError and OnReset events, and replays any error the
 * context already holds. Each incoming error passes through the ShouldHandleError filter, is
 * marked handled, and is rendered on the UI thread. A message is shown as the title, while an
 * exception picks localized generic or network texts and may be reported to App Center. The
 * refresh button runs the current error's retry action, and disposal unsubscribes from the context
 * and releases the child views.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Android.Infrastructure;
using Shared.Android.Infrastructure.Extensions;
using Shared.Core;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Exceptions;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.ViewModels;
using System.Diagnostics.CodeAnalysis;
using AndroidX.VectorDrawable.Graphics.Drawable;
using Graphics = Android.Graphics;
using Microsoft.AppCenter.Crashes;
using Android.Graphics.Drawables;
using static Android.Views.ViewGroup;
using Xamarin.Essentials;

namespace Shared.Android.Views
{
    /// <summary>
    /// The panel is added to parentView, never to this layout, so this FrameLayout serves as the
    /// owner of the context, the subscriptions and the disposal.
    /// </summary>
    public class ErrorView : FrameLayout
    {
        private readonly IErrorContext errorContext;
        private readonly ViewGroup parentView;
        private readonly IStrings strings;
        private View inflatedView;
        private TextView refreshButton;
        private ImageView errorImage;
        private TextView errorTitle;
        private TextView errorDescription;
        private bool isDisposed;
        private Drawable errorDrawable;
            
        public ErrorView(ViewGroup parentView, IErrorContext errorContext) : base(parentView.Context)
        {
            this.parentView = parentView;
            this.strings = Locator.Instance.Resolve<IStrings>();
            this.errorDrawable = VectorDrawableCompat.Create(this.Context.Resources, Resource.Drawable.svg__icon__error, this.Context.Theme);
            LayoutInflater inflator = LayoutInflater.From(this.parentView.Context);

            // With attachToRoot false, the panel takes its layout params from parentView but stays
            // detached until OnError adds it, so IsErrorInserted starts false.
            this.inflatedView = inflator.Inflate(Resource.Layout.view__generic_error, this.parentView, false);
            this.refreshButton = this.inflatedView.FindViewById<TextView>(Resource.Id.refreshButton);
            this.errorTitle = this.inflatedView.FindViewById<TextView>(Resource.Id.errorTitle);
            this.errorDescription = this.inflatedView.FindViewById<TextView>(Resource.Id.errorDescription);
            this.errorImage = this.inflatedView.FindViewById<ImageView>(Resource.Id.errorIcon);

            this.errorContext = errorContext;
            this.errorContext.OnError += this.OnError;
            this.errorContext.OnReset += this.OnReset;

            this.refreshButton.Click += this.OnRefreshButtonClicked;

            // The default filter accepts every error; callers can replace it to ignore some
            // errors.
            this.ShouldHandleError = e => true;

            this.isDisposed = false;

            // Replays an error raised before this view was built, so a view created after a
            // failure still shows it.
            if (this.errorContext.Error != null)
            {
                this.OnError(this, this.errorContext.Error);
            }
        }

        public Func<IError, bool> ShouldHandleError { get; set; }

        /// <summary>
        /// True only while the panel is a direct child of parentView; once inflatedView is nulled
        /// during disposal this yields false.
        /// </summary>
        private bool IsErrorInserted => this.inflatedView?.Parent == this.parentView;

        private void OnError(object sender, IError error)
        {
            // Comparing with false means a null filter, which disposal sets, lets the error
            // through rather than rejecting it.
            if (this.ShouldHandleError?.Invoke(error) == false)
            {
                return;
            }

            // Requires that the view was built with an Activity context, because both UI-thread
            // posts go through it.
            global::Android.App.Activity activity = (global::Android.App.Activity)this.Context;

            // In the x plat error handling the desktop/mobile API method errors send the error message
            if (!string.IsNullOrWhiteSpace(error.Message))
            {
                // A message error shows the message as the title with an empty description and is
                // never reported to Crashes; returning here means any exception on the same error
                // is not rendered.
                activity.RunOnUiThreadIfNotDestroyed(
                    () => this.OnError(error.Message, string.Empty, false));

                // Handled is set right away, before the posted UI work has run.
                error.Handled = true;
                return;
            }

            if (error.Exception != null)
            {
                activity.RunOnUiThreadIfNotDestroyed(
                    () => this.OnError(error.Exception));

                error.Handled = true;
            }
        }

        private void OnError(Exception exception)
        {
            string title = this.strings.GetString("generic_error_title");
            string description = this.strings.GetString("generic_error_description");

            bool trackError = true;

            // A platform exception while the device lacks internet access gets the network texts
            // and is not reported. Every other case keeps the generic texts and is tracked.
            if (exception is PlatformException)
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    trackError = false;

                    title = this.strings.GetString("network_error_title");
                    description = this.strings.GetString("network_error_description");
                }

                this.OnError(title, description, true);
            }
            else
            {
                this.OnError(title, description);
            }

            if (trackError)
            {
                Crashes.TrackError(exception);
            }
        }

        /// <summary>
        /// Does nothing after disposal; otherwise each call overwrites the title, description and
        /// icon of the single panel.
        /// </summary>
        public void OnError(string title, string description, bool networkError = false)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (this.errorTitle != null)
            {
                this.errorTitle.Text = title;
            }

            if (this.errorDescription != null)
            {
                this.errorDescription.Text = description;
            }

            if (this.errorImage != null)
            {
                this.errorImage.SetImageDrawable(this.errorDrawable);
            }

            // The panel is added only once, so later errors just refresh its texts; the handler is
            // removed before it is re-added so it is attached once even though Reset detaches it.
            if (!this.IsErrorInserted)
            {
                this.parentView.AddView(this.inflatedView);
                this.refreshButton.Click -= this.OnRefreshButtonClicked;
                this.refreshButton.Click += this.OnRefreshButtonClicked;
            }
        }

        private void OnReset(object sender, EventArgs args)
        {
            ((global::Android.App.Activity)this.Context).RunOnUiThreadIfNotDestroyed(
                () => this.Reset());
        }

        /// <summary>
        /// Must run on the UI thread, which is why OnReset posts it; calling it when the panel is
        /// not shown does nothing.
        /// </summary>
        private void Reset()
        {
            if (!this.IsErrorInserted)
            {
                return;
            }

            this.parentView.RemoveView(this.inflatedView);
            this.refreshButton.Click -= this.OnRefreshButtonClicked;
        }

        protected override void Dispose(bool disposing)
        {
            // An ObjectDisposedException from already released peers is swallowed, so base.Dispose
            // still runs in finally.
            try
            {
                // Setting the flag first makes repeated Dispose calls no-ops and stops OnError
                // work that was queued earlier from touching released views.
                if (!this.isDisposed && disposing)
                {
                    this.isDisposed = true;
                    this.errorContext.OnError -= this.OnError;
                    this.errorContext.OnReset -= this.OnReset;
                    this.ShouldHandleError = null;

                    // Detaches the panel from parentView before its child views are disposed.
                    this.Reset();

                    if (this.inflatedView != null)
                    {
                        this.refreshButton.Click -= this.OnRefreshButtonClicked;
                        this.refreshButton.Dispose();

                        // Clears the image before disposal so the view no longer holds the
                        // drawable that is disposed just below.
                        this.errorImage?.SetImageDrawable(null);
                        this.errorImage?.SetImageBitmap(null);
                        this.errorImage?.Dispose();

                        this.inflatedView?.Dispose();
                        this.errorTitle?.Dispose();
                        this.errorDescription?.Dispose();

                        this.refreshButton = null;
                        this.inflatedView = null;
                        this.errorImage = null;
                    }

                    this.errorDrawable?.Dispose();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void OnRefreshButtonClicked(object sender, EventArgs args)
        {
            // Does nothing when there is no current error or it has no retry action; the panel
            // stays until the context resets.
            this.errorContext.Error?.RetryAction?.Invoke();
        }
    }
}
