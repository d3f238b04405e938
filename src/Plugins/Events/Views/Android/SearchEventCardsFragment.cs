/*
 * Card fragment bound to SearchEventCardsViewModel that enables the search bar each time
 * BindFragment runs, after the base binding has finished.
 */
using Android.OS;
using Android.Runtime;

using Shared.Android.Views.Content;

using Plugins.Events.ViewModels;

namespace Plugins.Events.Views.Android
{
    [Register("plugins.events.views.android.SearchEventCardsFragment")]
    public class SearchEventCardsFragment : BaseContentCardsFragment<SearchEventCardsViewModel>
    {
        protected override void BindFragment(Bundle savedInstanceState)
        {
            base.BindFragment(savedInstanceState);

            EnableSearchBar();
        }
    }
}
