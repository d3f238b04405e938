using Android.Runtime;

using Shared.Android.Views.Content;

using Plugins.Events.ViewModels;

namespace Plugins.Events.Views.Android
{
    /// <summary>
    /// Fragment that shows cards.
    /// </summary>
    [Register("plugins.events.views.android.UrlEventCardsFragment")]
    public class UrlEventCardsFragment : BaseContentCardsFragment<UrlEventCardsViewModel>
    {
    }
}
