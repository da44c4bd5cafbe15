/*
 * Registers the command that opens a properties dialog for the selected management object: a fixed
 * Id, localized text and tooltip, the Properties icon, and a Large button on the
 * TranslationMemoryManagerView toolbar site. ActionType ties it to
 * ShowManagementObjectPropertiesAction.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    class ShowManagementObjectPropertiesActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Unlike the other Ids in this folder, this one has no Maintenance_ prefix, so any lookup
        /// must use this exact string.
        /// </summary>
        public string      Id                         { get { return "ShowManagementObjectPropertiesAction"; } }
        public string      Text                       { get { return StringResources.Maintenance_ShowManagementObjectPropertiesAction_Text; } }
        public string      TooltipText                { get { return StringResources.Maintenance_ShowManagementObjectPropertiesAction_ToolTip; } }
        /// <summary>
        /// The same Properties icon is used by the active-session properties command.
        /// </summary>
        public Icon        Icon                       { get { return ImageResources.Properties; } }
        public ActionSize  Size                       { get { return ActionSize.Large; } }
        public PluginTargetCommandBarSiteType
                           TargetCommandBarSiteType   { get { return PluginTargetCommandBarSiteType.ToolbarSite; } }
        public string      TargetCommandBarSiteId     { get { return "TranslationMemoryManagerView"; } }
        public string      Category                   { get { return StringResources.Category_TMManagement; } }
        public bool        CanChangeShortcut          { get { return true; } }
        public bool        VisibleToUsers             { get { return true; } }
        public Type        ActionType                 { get { return typeof (ShowManagementObjectPropertiesAction); } }
        /// <summary>
        /// IEnumerable is written fully qualified because this file has no using for
        /// System.Collections.Generic; each read returns a new empty array.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get { return new IActionLocation[] {}; } }
    }
}
