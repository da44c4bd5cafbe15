/*
 * Describes the log-file action as a large toolbox button with text in the window category,
 * shortcut changeable, visible to users, with no declared locations.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class ViewLogFileActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Unlike the actions using nameof, the id is a fixed lowercase string, so renaming the
        /// class leaves it unchanged.
        /// </summary>
        public string Id => "viewlogfileaction";
        public string Text => StringResources.ViewLogFileAction_Text;
        public string TooltipText => StringResources.ViewLogFileAction_ToolTip;
        public Icon Icon => ImageResources.ViewLogFileAction_Icon;
        public ActionSize Size => ActionSize.LargeWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbox;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to the action class it describes.
        /// </summary>
        public Type ActionType => typeof(ViewLogFileAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
