/*
 * Collection view model for samples that adds nothing to its base class.
 */
using Plugins.Samples.Models;
using Shared.Core.Models;
using Shared.Core.ViewModels;

namespace Plugins.Samples.ViewModels
{
    public class SampleCollectionViewModel : BaseContentCollectionViewModel
    {
    }
}
