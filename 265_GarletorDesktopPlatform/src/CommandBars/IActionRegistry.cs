using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Internal source that gathers registered actions, their placement descriptors and their
    /// default shortcuts, keyed by action id, so a duplicate id would collide in the shortcut
    /// dictionary.
    /// </summary>
    internal interface IActionRegistry
    {
        /// <summary>
        /// Gets a collection of ActionInfo instances defined via the ActionInfo extension point
        /// </summary>
        /// <returns>A collection of ActionInfo instances</returns>
        IEnumerable<IActionInfo> GetActionInfos();

        /// <summary>
        /// Gets a collection of plugin item descriptors defined via the 
        /// ActionLocation custom attribute
        /// </summary>
        /// <returns>A collection of IPluginCommandBarItemDescriptor instances</returns>
        List<IPluginCommandBarItemDescriptor> GetActionDescriptors();

        /// <summary>
        /// Returns a dictionary containing actions id's as keys and its default ShortcutAttribute(s) as values
        /// </summary>
        /// <returns></returns>
        Dictionary<string, ShortcutAttribute[]> GetActionsShortCuts();
    }
}
