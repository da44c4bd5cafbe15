/*
 * Describes the manage-plugins action to the command-bar framework: a fixed id, localized text and
 * tooltip in the window category, a large icon, and the ManagePluginsAction type. Users may change
 * its shortcut. With no target site id and an empty location list, it declares no placement of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    internal class ManagePluginsActionMetaData : IActionMetaData
    {
        public string Id => "AddinsManagePlugins";
        public string Text => StringResources.ManagePluginsAction_Text;
        public string TooltipText => StringResources.ManagePluginsAction_ToolTip;

        public Icon Icon => ImageResources.ManagePluginsAction_Icon;
        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonContextMenu;
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ManagePluginsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
