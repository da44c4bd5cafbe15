/*
 * Describes the options action as a small toolbox button with text, using the user-settings icon,
 * in the window category, shortcut changeable and visible, with no locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class ViewOptionsActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The id is the fixed string "options", independent of the class name.
        /// </summary>
        public string Id => "options";
        public string Text => StringResources.OptionsAction_Text;
        public string TooltipText => StringResources.OptionsAction_ToolTip;
        public Icon Icon => ImageResources.UserSettings;
        public ActionSize Size => ActionSize.SmallWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbox;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to the ViewOptionsAction class.
        /// </summary>
        public Type ActionType => typeof(ViewOptionsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
