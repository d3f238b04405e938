/*
 * Android activity for a learning path view model. It uses standard launch mode, and orientation
 * and screen-size changes do not recreate it. Its cards come from a UrlLearningCardsFragment,
 * which it names to its base collection activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Plugins.Learning.ViewModels;
using Shared.Android.Views;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure.Analytics;

namespace Plugins.Learning.Views.Android
{
    [Activity(
    Label = "LearningPathActivity",
    LaunchMode = LaunchMode.Standard,
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ParentActivity = typeof(ChromeActivity))]
    public class LearningPathActivity : BaseContentCollectionActivity<LearningPathViewModel>
    {
        protected override Type ContentCardsFragmentType => typeof(UrlLearningCardsFragment);
    }
}
