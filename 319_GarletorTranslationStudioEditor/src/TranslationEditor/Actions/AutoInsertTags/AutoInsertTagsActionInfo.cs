using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags
{
    /// <summary>
    /// Ribbon metadata for automatic tag placement. The Id must equal the Id set in the action
    /// constructor.
    /// </summary>
    class AutoInsertTagsActionInfo : IActionMetaData
    {
        /// <summary>
        /// String that can be used for example when regsitring this action's location.
        /// </summary>
        public string Id => "AutoTagPlacementAction";

        /// <summary>
        /// Gets the name of the command, as it will be displayed on buttons and menu items.
        /// </summary>
        public string Text => StringResources.AutoTagPlacementAction_Name;

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        public string TooltipText => StringResources.AutoTagPlacementAction_Description;

        /// <summary>
        /// Gets the icon of the command, as it will be displayed on buttons.
        /// </summary>
        public Icon Icon => ImageResources.AutoInsertTags;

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
        public string Category => StringResources.Category_Editor;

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
        public Type ActionType => typeof(AutoInsertTagsAction);

        /// <summary>
        /// Gets the command default locations where it should appear.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new List<IActionLocation>
        {
            new RibbonGroupLocation
            {
                // Placed in Quick Insert after "Custom3". The tooltip uses the description string,
                // not the name.
                Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                InsertAfter = "Custom3",
            },
        };
    }
}
