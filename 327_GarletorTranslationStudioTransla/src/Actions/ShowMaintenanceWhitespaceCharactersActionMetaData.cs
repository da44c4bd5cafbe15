/*
 * Registers the whitespace toggle with the command bar: a fixed Id, localized text and tooltip,
 * the ShowWhiteSpace icon, and a Large button on the TranslationMemoryManagerView toolbar site.
 * ActionType ties it to ShowMaintenanceWhitespaceCharactersAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    class ShowMaintenanceWhitespaceCharactersActionMetaData : IActionMetaData
    {
        public string      Id                         { get { return "Maintenance_ShowMaintenanceWhitespaceCharactersAction"; } }
        public string      Text                       { get { return StringResources.Maintenance_ShowMaintenanceWhitespaceCharactersAction_Text; } }
        public string      TooltipText                { get { return StringResources.Maintenance_ShowMaintenanceWhitespaceCharactersAction_ToolTip; } }
        public Icon        Icon                       { get { return ImageResources.ShowWhiteSpace; } }
        /// <summary>
        /// Size is declared with the fully qualified ActionSize type, the same type the other
        /// metadata files reach through their using directive.
        /// </summary>
        public Garletor.Platform.Interfaces.CommandBars.ActionSize  Size    { get { return ActionSize.Large; } }
        public PluginTargetCommandBarSiteType
                           TargetCommandBarSiteType   { get { return PluginTargetCommandBarSiteType.ToolbarSite; } }
        public string      TargetCommandBarSiteId     { get { return "TranslationMemoryManagerView"; } }
        public string      Category                   { get { return StringResources.Category_TMManagement; } }
        public bool        CanChangeShortcut          { get { return true; } }
        public bool        VisibleToUsers             { get { return true; } }
        public Type        ActionType                 { get { return typeof (ShowMaintenanceWhitespaceCharactersAction); } }
        /// <summary>
        /// Each read returns a new empty array, so no locations are declared beyond the toolbar
        /// site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[] {}; } }
    }
}
