/*
 * Command bar metadata for the lock content action: a large item in the EditorView site, under the
 * editor category. ActionType points to LockContentAction. Unlike the term recognition metadata,
 * the tooltip is an empty string rather than a repeat of the name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// All values are fixed at construction, and Locations is an empty array rather than null.
    /// </summary>
    internal class LockContentActionInfo : IActionMetaData
    {
        #region Properties

        /// <inheritdoc />
        public string Id { get; } = "LockContentAction";

        /// <inheritdoc />
        public string Text { get; } = StringResources.LockContentAction_Name;

        /// <inheritdoc />
        public string TooltipText { get; } = string.Empty;

        /// <inheritdoc />
        public Icon Icon { get; } = PluginResources.LockContentAction_Icon;

        /// <inheritdoc />
        public ActionSize Size { get; } = ActionSize.Large;

        /// <inheritdoc />
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; } = PluginTargetCommandBarSiteType.ListOrToolbar;

        /// <inheritdoc />
        public string TargetCommandBarSiteId { get; } = "EditorView";

        /// <inheritdoc />
        public string Category { get; } = StringResources.Category_Editor;

        /// <summary>
        /// Users may reassign the shortcut of this action.
        /// </summary>
        public bool CanChangeShortcut { get; } = true;

        /// <inheritdoc />
        public bool VisibleToUsers { get; } = true;

        /// <inheritdoc />
        public Type ActionType { get; } = typeof(LockContentAction);

        /// <inheritdoc />
        public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();

        #endregion Properties

    }
}
