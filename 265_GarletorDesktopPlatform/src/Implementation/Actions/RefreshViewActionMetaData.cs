/*
 * Describes the refresh action to the command-bar framework: the id refresh, localized text and
 * tooltip in the window category, a small icon, and the RefreshViewAction type. Users may change
 * its shortcut. With no target site id and an empty location list, it declares no placement of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	internal class RefreshViewActionMetaData : IActionMetaData
    {
        public string Id => "refresh";
        public string Text => StringResources.RefreshViewAction_Text;
        public string TooltipText => StringResources.RefreshViewAction_ToolTip;

        public Icon Icon => ImageResources.RefreshViewAction_Icon;
        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonContextMenu;
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(RefreshViewAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
