using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    /// <summary>
    /// Ribbon metadata for the superscript quick tag. The host reads these members to place the
    /// button and to list the command in the shortcut preferences.
    /// </summary>
    public class SuperscriptActionInfo : IActionMetaData
    {
        /// <summary>
        /// String that can be used for example when regsitring this action's location.
        /// </summary>
        public string Id => "Superscript";

        /// <summary>
        /// Gets the name of the command, as it will be displayed on buttons and menu items.
        /// </summary>
        public string Text => StringResources.QuickTagSuperscript_Name;

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        public string TooltipText => StringResources.QuickTagSuperscript_Name;

        /// <summary>
        /// Gets the icon of the command, as it will be displayed on buttons.
        /// </summary>
        public Icon Icon => ImageResources.quickTagSuperscript;

        /// <summary>
        /// Get the command size, as it will be displayed on ribbon and toolbars
        /// </summary>
        public ActionSize Size => ActionSize.SmallImage;

        /// <summary>
        /// Gets the target command bar site type.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

        /// <summary>
        /// Gets the id of the target command bar.
        /// </summary>
        public string TargetCommandBarSiteId => "EditorView";

        /// <summary>
        /// Gets the category this command belongs to.
        /// </summary>
        public string Category => StringResources.Category_Editor_QuickTags;

        /// <summary>
        /// Gets a value indicating whether this command can have a custom shortcut.
        /// </summary>
        public bool CanChangeShortcut => true;

        /// <summary>
        /// Gets a value indicating whether the action will be listed as a command available
        /// for assigning actions to shortcut in the Preferences dialog.
        /// </summary>
        public bool VisibleToUsers => true;

        /// <summary>
        /// Gets the command type, either conforming to delegate interface or
        /// inheriting AbstractAction.
        /// </summary>
        public Type ActionType =>typeof(SuperscriptAction);

        /// <summary>
        /// Gets the command default locations where it should appear.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new List<IActionLocation>
        {
            new RibbonGroupLocation
            {
                // Places the button in the Home ribbon formatting group directly after the item
                // with id "Bold". If that id is renamed, this anchor no longer matches.
                Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
                InsertAfter = "Bold",
            },
        };
    }
}
