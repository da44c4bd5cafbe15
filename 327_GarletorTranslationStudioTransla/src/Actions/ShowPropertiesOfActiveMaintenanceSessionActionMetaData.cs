/*
 * Registers the active-session properties command with the command bar: a fixed Id, localized text
 * and tooltip, the Properties icon, and a Large button on the TranslationMemoryManagerView toolbar
 * site. ActionType ties it to ShowPropertiesOfActiveMaintenanceSessionAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    class ShowPropertiesOfActiveMaintenanceSessionActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The Id is a literal string that does not change if the class is renamed.
        /// </summary>
        public string      Id                         { get { return "Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction"; } }
        public string      Text                       { get { return StringResources.Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_Text; } }
        public string      TooltipText                { get { return StringResources.Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_ToolTip; } }
        /// <summary>
        /// The same Properties icon is used by the selected-object properties command, so the two
        /// buttons look alike.
        /// </summary>
        public Icon        Icon                       { get { return ImageResources.Properties; } }
        public ActionSize  Size                       { get { return ActionSize.Large; } }
        public PluginTargetCommandBarSiteType
                           TargetCommandBarSiteType   { get { return PluginTargetCommandBarSiteType.ToolbarSite; } }
        public string      TargetCommandBarSiteId     { get { return "TranslationMemoryManagerView"; } }
        public string      Category                   { get { return StringResources.Category_TMManagement; } }
        public bool        CanChangeShortcut          { get { return true; } }
        public bool        VisibleToUsers             { get { return true; } }
        public Type        ActionType                 { get { return typeof (ShowPropertiesOfActiveMaintenanceSessionAction); } }
        /// <summary>
        /// Each read returns a new empty array, so no locations are declared beyond the toolbar
        /// site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[] {};} }
    }
}
