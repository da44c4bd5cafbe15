/*
 * Describes the term recognition action to the command bar system: its identifier, display text,
 * tooltip, icon, size, category and placement in the EditorView site as a list or toolbar item.
 * ActionType ties this description to LaunchTermRecognitionWindowAction, whose constructor passes
 * the same identifier string, so the two values must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Every property is a get-only auto-property set once at construction, and the tooltip repeats
    /// the name text.
    /// </summary>
    internal class LaunchTermRecognitionWindowActionInfo : IActionMetaData
    {
        #region Properties
        /// <inheritdoc/>
        public string Id { get; } = "Intellisense.LaunchTermRecognitionWindow";

        /// <inheritdoc/>
        public string Text { get; } = StringResources.LaunchTermRecognitionWindowAction_Name;

        /// <inheritdoc/>
        public string TooltipText { get; } = StringResources.LaunchTermRecognitionWindowAction_Name;

        /// <inheritdoc/>
        public Icon Icon { get; } = PluginResources.LaunchTermRecognitionWindowAction_Icon;

        /// <inheritdoc/>
        public ActionSize Size { get; } = ActionSize.Large;

        /// <inheritdoc/>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; } =
            PluginTargetCommandBarSiteType.ListOrToolbar;

        /// <inheritdoc/>
        public string TargetCommandBarSiteId { get; } = "EditorView";

        /// <inheritdoc/>
        public string Category { get; } = StringResources.Category_Editor;

        /// <summary>
        /// Lets users rebind the Ctrl+Shift+L default declared by the Shortcut attribute on the
        /// action class.
        /// </summary>
        public bool CanChangeShortcut { get; } = true;

        /// <inheritdoc/>
        public bool VisibleToUsers { get; } = true;

        /// <inheritdoc/>
        public Type ActionType { get; } = typeof(LaunchTermRecognitionWindowAction);

        /// <inheritdoc/>
        public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
        #endregion Properties
    }
}
