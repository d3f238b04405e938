/*
 * Android fragment, registered under a fixed Java class name, that shows the cards of a
 * UrlLearningCardsViewModel entirely through the shared content-cards base and adds no behaviour
 * of its own.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Plugins.Learning.ViewModels;
using Shared.Android.Views;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;
using Shared.Core.ViewModels;

namespace Plugins.Learning.Views.Android
{
    [Register("plugins.learning.views.android.UrlLearningCardsFragment")]
    public class UrlLearningCardsFragment : BaseContentCardsFragment<UrlLearningCardsViewModel>
    {
    }
}
