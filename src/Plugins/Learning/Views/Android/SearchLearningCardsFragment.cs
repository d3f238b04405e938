/*
 * Android fragment for learning search results that enables the search bar only after the base
 * binding has run.
 */
using Shared.Android.Views.Content;
using Plugins.Learning.ViewModels;
using Android.OS;
using Android.Runtime;

namespace Plugins.Learning.Views.Android
{
    [Register("plugins.learning.views.android.SearchLearningCardsFragment")]
    public class SearchLearningCardsFragment : BaseContentCardsFragment<SearchLearningCardsViewModel>
    {
        protected override void BindFragment(Bundle savedInstanceState)
        {
            base.BindFragment(savedInstanceState);
            EnableSearchBar();
        }
    }
}
