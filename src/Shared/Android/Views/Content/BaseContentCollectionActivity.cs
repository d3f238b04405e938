using System;
using Android.OS;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.ViewModels;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Shared.Android.Views.Content
{
    /// <summary>
    /// A collection screen: the collection's cards in the plugin's URL cards fragment.
    /// </summary>
    public abstract class BaseContentCollectionActivity<TViewModel> : BaseActivity<TViewModel> where TViewModel : BaseContentCollectionViewModel
    {
        protected abstract Type ContentCardsFragmentType { get; }

        protected override TViewModel CreateViewModel()
        {
            var viewModel = base.CreateViewModel();
            viewModel.Init(Locator.Instance.Resolve<IDataStore>());
            return viewModel;
        }

        protected override void InitializeView(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.activity_collection);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.main_toolbar));
            SupportActionBar.Title = ViewModel.Title;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        protected override void InitializeOnce(Bundle savedInstanceState)
        {
            base.InitializeOnce(savedInstanceState);
            var fragment = (BaseFragment)Activator.CreateInstance(ContentCardsFragmentType);
            var pageType = ContentCardsFragmentType.BaseType.GetGenericArguments()[0];
            fragment.ViewModel = ViewModel.CreateCardsPage(pageType);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.collection_content, fragment).Commit();
        }
    }
}
