/*
 * Android activity for a sample collection opened from a URL. Its content area hosts
 * UrlSampleCardsFragment, and it handles screen size and orientation changes itself instead of
 * being recreated.
 */
using System;
using Android.App;
using Android.Content.PM;
using Plugins.Samples.ViewModels;
using Shared.Android.Views;
using Shared.Android.Views.Content;

namespace Plugins.Samples.Views.Android
{
    [Activity(
        Label = "SampleCollectionActivity",
        LaunchMode = LaunchMode.Standard,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ParentActivity = typeof(ChromeActivity))]
    public class SampleCollectionActivity : BaseContentCollectionActivity<SampleCollectionViewModel>
    {
        protected override Type ContentCardsFragmentType => typeof(UrlSampleCardsFragment);
    }
}
