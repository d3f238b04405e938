/*
 * Android fragment showing one community topic's cards; all binding happens in the base fragment.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugins.Communities.ViewModels;
using Shared.Android.Views.Content;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.ViewModels.Content;
using Shared.Core.Infrastructure.Logging;

namespace Plugins.Communities.Views.Android
{
	/// <summary>
	/// Register exposes the type to Android under the given Java class name.
	/// </summary>
	[Register("plugins.communities.views.android.CommunityCardsFragment")]
	public class CommunityCardsFragment : BaseContentCardsFragment<CommunityCardsViewModel>
	{
		protected override void BindFragment(Bundle savedInstanceState)
		{
			base.BindFragment(savedInstanceState);
		}
	}
}
