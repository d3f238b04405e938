/*
 * Android activity that hosts CommunityCollectionViewModel and shows its cards with
 * UrlCommunityCardsFragment.
 */
using System;
using Android.App;
using Android.Content.PM;
using Shared.Android.Views;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Logging;
using Plugins.Communities.ViewModels;

namespace Plugins.Communities.Views.Android
{
	/// <summary>
	/// Multiple launch mode allows several instances; handling orientation and screen size changes
	/// keeps rotation from recreating the activity.
	/// </summary>
	[Activity(Label = "CommunityCollectionActivity", LaunchMode = LaunchMode.Multiple, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ParentActivity = typeof(ChromeActivity))]
	public class CommunityCollectionActivity : BaseContentCollectionActivity<CommunityCollectionViewModel>
	{
		protected override Type ContentCardsFragmentType => typeof(UrlCommunityCardsFragment);
	}
}
