/*
 * Android fragment that shows a SampleCardsViewModel page through the shared card fragment base.
 */
using Android.Runtime;
using Plugins.Samples.ViewModels;
using Shared.Android.Views.Content;

namespace Plugins.Samples.Views.Android
{
    [Register("plugins.samples.views.android.SampleCardsFragment")]
    public class SampleCardsFragment : BaseContentCardsFragment<SampleCardsViewModel>
    {
    }
}
