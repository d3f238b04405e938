using System;

namespace Shared.Core.Models
{
    /// <summary>
    /// A plugin's entry: which links it opens itself, and with which view model.
    /// </summary>
    public interface IPluginSetup
    {
        bool CanHandleUrl(string url, out Type viewModelType);
    }
}
