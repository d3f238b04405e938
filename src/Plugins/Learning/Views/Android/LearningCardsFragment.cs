/*
 * Android fragment, registered under a fixed Java class name, that shows the cards of a
 * LearningCardsViewModel through the shared content-cards base.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Google.Android.Material.Tabs;
using Plugins.Learning.ViewModels;
using Shared.Android.Views.Content;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Shared.Core.ViewModels;
using Shared.Core.Infrastructure.URLs;
using Android.Content.PM;
using Android.Preferences;
using Android.Content;
using Shared.Core.Infrastructure.Localization;
using Android.Content.Res;
using Shared.Android.Views;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core;
using Shared.Core.Infrastructure.Topics;

namespace Plugins.Learning.Views.Android
{
	[Register("plugins.learning.views.android.LearningCardsFragment")]
	public class LearningCardsFragment : BaseContentCardsFragment<LearningCardsViewModel>
	{
		/// <summary>
		/// Adds nothing to the base binding; unlike the search fragment, it does not enable a
		/// search bar.
		/// </summary>
		protected override void BindFragment(Bundle savedInstanceState)
		{
			base.BindFragment(savedInstanceState);
		}
	}
}
