/*
 * Registers, under a fixed Java name, a card fragment bound to FutureEventCardsViewModel that adds
 * nothing to its base.
 */
using Android.Runtime;

using Shared.Android.Views.Content;

using Plugins.Events.ViewModels;

namespace Plugins.Events.Views.Android
{
    [Register("plugins.events.views.android.FutureEventCardsFragment")]
    public class FutureEventCardsFragment : BaseContentCardsFragment<FutureEventCardsViewModel>
    {
    }
}
