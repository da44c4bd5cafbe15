/*
 * Registers the previous-page command with the command bar: a fixed Id, localized text and
 * tooltip, the SearchPreviousPage icon, and a button on the TranslationMemoryManagerView toolbar
 * site. ActionType ties it to SearchPreviousPageAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    class SearchPreviousPageActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The Id is a literal string that does not change if the class is renamed.
        /// </summary>
        public string      Id                         { get { return "Maintenance_SearchPreviousPageAction"; } }
        public string      Text                       { get { return StringResources.Maintenance_SearchPreviousPageAction_Text; } }
        public string      TooltipText                { get { return StringResources.Maintenance_SearchPreviousPageAction_ToolTip; } }
        public Icon        Icon                       { get { return ImageResources.SearchPreviousPage; } }
        /// <summary>
        /// All four paging actions use XXXLarge, while the other maintenance actions in this folder
        /// use Large.
        /// </summary>
        public ActionSize  Size                       { get { return ActionSize.XXXLarge; } }
        public PluginTargetCommandBarSiteType
                           TargetCommandBarSiteType   { get { return PluginTargetCommandBarSiteType.ToolbarSite; } }
        public string      TargetCommandBarSiteId     { get { return "TranslationMemoryManagerView"; } }
        public string      Category                   { get { return StringResources.Category_TMManagement; } }
        public bool        CanChangeShortcut          { get { return true; } }
        public bool        VisibleToUsers             { get { return true; } }
        public Type        ActionType                 { get { return typeof (SearchPreviousPageAction); } }
        /// <summary>
        /// Each read returns a new empty array, so no locations are declared beyond the toolbar
        /// site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations {  get { return new IActionLocation[] {};  } }
    }
}
