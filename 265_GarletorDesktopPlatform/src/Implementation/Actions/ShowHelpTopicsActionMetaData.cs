/*
 * Describes the help-topics action to the command-bar framework: the id helptopics, localized text
 * and tooltip in the window category, a large icon, and the ShowHelpTopicsAction type. Users may
 * change its shortcut. With no target site id and an empty location list, it declares no placement
 * of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    internal class ShowHelpTopicsActionMetaData : IActionMetaData
    {
        public string Id => "helptopics";
        public string Text => StringResources.HelpTopicsAction_Text;
        public string TooltipText => StringResources.HelpTopicsAction_ToolTip;

        public Icon Icon => ImageResources.HelpTopicsAction_Icon;
        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonContextMenu;
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ShowHelpTopicsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
