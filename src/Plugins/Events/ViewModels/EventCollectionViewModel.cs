/*
 * Empty subclass of the content collection base; PluginSetup maps collection URLs to it.
 */
using Shared.Core.ViewModels;

namespace Plugins.Events.ViewModels
{
    public class EventCollectionViewModel : BaseContentCollectionViewModel
    {
    }
}
