/*
 * Android fragment for URL-driven community cards; everything comes from the base fragment typed
 * to UrlCommunityCardsViewModel.
 */
using Android.Runtime;
using Android.Util;
using Plugins.Communities.ViewModels;
using Shared.Android.Views;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure;
using Shared.Core.ViewModels;
using Android.Views;

namespace Plugins.Communities.Views.Android
{
	/// <summary>
	/// Register exposes the type to Android under the given Java class name.
	/// </summary>
	[Register("plugins.communities.views.android.UrlCommunityCardsFragment")]
	public class UrlCommunityCardsFragment : BaseContentCardsFragment<UrlCommunityCardsViewModel>
	{
	}
}
