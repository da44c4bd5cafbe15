/*
 * Describes the interface-language action as a large toolbox button with text in the window
 * category, with its id taken from the action class name, a user-changeable shortcut, visible to
 * users and no declared locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class UserInterfaceLanguageActionMetaData : IActionMetaData
    {
        /// <summary>
        /// nameof keeps the id equal to the class name, so renaming the class renames the id.
        /// </summary>
        public string Id => nameof(UserInterfaceLanguageAction);
        public string Text => StringResources.UserInterfaceLanguageAction_Text;
        public string TooltipText => StringResources.UserInterfaceLanguageAction_ToolTip;
        public Icon Icon => ImageResources.UserInterfaceLanguageAction_Icon;
        public ActionSize Size => ActionSize.LargeWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbox;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(UserInterfaceLanguageAction);

        /// <summary>
        /// An empty array, so this action declares no locations.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
