/*
 * Android activity for EventCollectionViewModel, the type PluginSetup returns for collection URLs;
 * it shows cards through UrlEventCardsFragment and handles orientation and screen size changes
 * itself instead of being recreated.
 */
using System;

using Android.App;
using Android.Content.PM;

using Shared.Android.Views;
using Shared.Android.Views.Content;

using Plugins.Events.ViewModels;

namespace Plugins.Events.Views.Android
{
    [Activity(Label = nameof(EventCollectionActivity),
              LaunchMode = LaunchMode.Standard,
              ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
              ParentActivity = typeof(ChromeActivity))]
    public class EventCollectionActivity : BaseContentCollectionActivity<EventCollectionViewModel>
    {
        protected override Type ContentCardsFragmentType => typeof(UrlEventCardsFragment);
    }
}
