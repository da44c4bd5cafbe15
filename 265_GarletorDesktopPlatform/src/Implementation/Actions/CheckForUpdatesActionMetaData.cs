/*
 * Describes the check-for-updates action to the command-bar framework: a fixed id, localized text
 * and tooltip in the window category, a small icon, and the CheckForUpdatesAction type it stands
 * for. Users may change its shortcut. It has no target site id and returns an empty location list,
 * so it declares no placement of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	internal class CheckForUpdatesActionMetaData : IActionMetaData
    {
        public string Id => "CheckForUpdatesAction";
        public string Text => StringResources.CheckForUpdatesAction_Text;
        public string TooltipText => StringResources.CheckForUpdatesAction_ToolTip;

        public Icon Icon => ImageResources.CheckForUpdatesAction_Icon;
        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonContextMenu;
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CheckForUpdatesAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
