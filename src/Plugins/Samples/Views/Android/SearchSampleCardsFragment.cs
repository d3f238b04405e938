/*
 * Android fragment for the Samples search tab; it binds like the other card fragments and then
 * enables the search bar once the base binding has finished.
 */
using Android.OS;
using Android.Runtime;
using Plugins.Samples.ViewModels;
using Shared.Android.Views.Content;

namespace Plugins.Samples.Views.Android
{
    [Register("plugins.samples.views.android.SearchSampleCardsFragment")]
    public class SearchSampleCardsFragment : BaseContentCardsFragment<SearchSampleCardsViewModel>
    {
        protected override void BindFragment(Bundle savedInstanceState)
        {
            base.BindFragment(savedInstanceState);
            this.EnableSearchBar();
        }
    }
}
