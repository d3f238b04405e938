using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Extensions;
using Shared.Core.ViewModels;

namespace Shared.Android.Views
{
    /// <summary>
    /// An activity that shows a view model: it creates the view model, builds its views, does its
    /// one-time set-up, and starts the view model.
    /// </summary>
    public abstract class BaseActivity<TViewModel> : AppCompatActivity where TViewModel : class, IViewModel
    {
        private bool initialized;

        public TViewModel ViewModel { get; private set; }

        protected virtual bool WindowNoTitle => false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (WindowNoTitle)
            {
                RequestWindowFeature(WindowFeatures.NoTitle);
            }

            ViewModel = CreateViewModel();
            InitializeView(savedInstanceState);
            if (!initialized)
            {
                initialized = true;
                InitializeOnce(savedInstanceState);
            }

            ViewModel.StartAsync().LogAndContinueOnFaulted();
        }

        protected virtual TViewModel CreateViewModel() => Locator.Instance.Resolve<TViewModel>();

        protected abstract void InitializeView(Bundle savedInstanceState);

        protected virtual void InitializeOnce(Bundle savedInstanceState)
        {
        }
    }
}
