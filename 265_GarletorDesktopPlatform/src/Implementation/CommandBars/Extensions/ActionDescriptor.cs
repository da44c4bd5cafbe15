/*
 * Holds an action's id, the command bar site it targets, and lists of the context menu and ribbon
 * positions where it should appear. It is a plain settable data object with no behavior of its
 * own.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    public class ActionDescriptor : IActionDescriptor
    {
        public string Id { get; set; }

        #region IPluginCommandBarItemDescriptor
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; set; }

        public string TargetCommandBarSiteId { get; set; }

        /// <summary>
        /// Each location list starts empty rather than null, so callers can add entries straight
        /// away. Assigning the property can still replace a list with null.
        /// </summary>
        public List<ContextMenulocation> ContextMenuLocations { get; set; } = new List<ContextMenulocation>();

        public List<RibbonApplicationMenuLocation> RibbonApplicationMenuLocations { get; set; } = new List<RibbonApplicationMenuLocation>();

        public List<RibbonQuickAccessToolbarLocationAttribute> RibbonQuickAccessToolbarLocations { get; set; } = new List<RibbonQuickAccessToolbarLocationAttribute>();

        public List<RibbonGroupLocation> RibbonGroupLocations { get; set; } = new List<RibbonGroupLocation>();

        public List<RibbonRightSideTabItemsToolbarLocationAttribute> RibbonRightSideTabItemsToolbarLocations { get; set; } = new List<RibbonRightSideTabItemsToolbarLocationAttribute>();
        #endregion
    }
}
