/*
 * View model for a community collection page; all behaviour comes from its base class.
 */
using Shared.Core.ViewModels;

namespace Plugins.Communities.ViewModels
{
	public class CommunityCollectionViewModel : BaseContentCollectionViewModel
	{
		public CommunityCollectionViewModel()
		{
		}
	}
}
