using Shared.Core.ViewModels;

namespace Shared.Android.Interfaces
{
    /// <summary>
    /// A view that shows a view model.
    /// </summary>
    public interface IViewWithViewModel
    {
        IViewModel ViewModel { get; set; }
    }
}
