/*
 * Declarative description of the help command for the command-bar registry. It ties the id to the
 * SmartHelpAction type and shows only an icon and a tooltip, since Text is empty, at medium size.
 * It places the command in the ribbon's right-side toolbar between two other actions, and lets
 * users see it and rebind its shortcut.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    internal class SmartHelpActionMetaData : IActionMetaData
    {
        /// <inheritdoc />
        public string Id => "SmartHelpAction";

        /// <inheritdoc />
        public string Text => string.Empty;

        /// <inheritdoc />
        public string TooltipText => StringResources.SmartHelpActionMetaData_TooltipText;

        /// <inheritdoc />
        public Icon Icon => ImageResources.SmartHelpIcon;

        /// <inheritdoc />
        public ActionSize Size => ActionSize.Medium;

        /// <inheritdoc />
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.SiteContainer;

        public string TargetCommandBarSiteId { get; } = null;

        /// <inheritdoc />
        public string Category => StringResources.Category_Window;

        /// <inheritdoc />
        public bool CanChangeShortcut => true;

        /// <inheritdoc />
        public bool VisibleToUsers => true;

        /// <inheritdoc />
        public System.Type ActionType => typeof(SmartHelpAction);

        /// <inheritdoc />
        public IEnumerable<IActionLocation> Locations { get; } = new List<IActionLocation>
        {
            new RibbonRightSideTabItemsToolbarLocationAttribute
            {
                // These are action ids, so they must equal the Id strings of the neighbouring
                // actions exactly for the placement to resolve.
                InsertBefore = "UpdateAvailableNotificationAction", InsertAfter="TellMeCommandBarAction"
            }
        };
    }
}
