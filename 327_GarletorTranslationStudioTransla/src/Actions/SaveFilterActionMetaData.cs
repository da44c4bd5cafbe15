/*
 * Describes the Save Filter command to the command-bar framework: a fixed Id, localized text and
 * tooltip, an icon, and a Large button on the toolbar site whose Id is
 * TranslationMemoryManagerView. ActionType ties this description to SaveFilterAction, which holds
 * the behavior.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    class SaveFilterActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The Id is a literal string, so renaming the class leaves it unchanged.
        /// </summary>
        public string      Id                         { get { return "Maintenance_SaveFilterAction"; } }
        public string      Text                       { get { return StringResources.Maintenance_SaveFilterAction_Text; } }
        public string      TooltipText                { get { return StringResources.Maintenance_SaveFilterAction_ToolTip; } }
        public Icon        Icon                       { get { return ImageResources.SaveFilter; } }
        public ActionSize  Size                       { get { return ActionSize.Large; } }
        public PluginTargetCommandBarSiteType
                           TargetCommandBarSiteType   { get { return PluginTargetCommandBarSiteType.ToolbarSite; } }
        public string      TargetCommandBarSiteId     { get { return "TranslationMemoryManagerView"; } }
        public string      Category                   { get { return StringResources.Category_TMManagement; } }
        public bool        CanChangeShortcut          { get { return true; } }
        public bool        VisibleToUsers             { get { return true; } }
        public Type        ActionType                 { get { return typeof (SaveFilterAction); } }
        /// <summary>
        /// Each read returns a new empty array, so no locations are declared beyond the toolbar
        /// site above.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[] {}; } }
    }
}
