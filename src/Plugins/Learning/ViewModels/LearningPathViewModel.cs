using Shared.Core.ViewModels;

namespace Plugins.Learning.ViewModels
{
    /// <summary>
    /// A learning path's screen, opened from its collection link.
    /// </summary>
    public class LearningPathViewModel : BaseContentCollectionViewModel
    {
    }
}
