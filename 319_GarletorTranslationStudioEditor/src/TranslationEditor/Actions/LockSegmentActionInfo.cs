/*
 * Command bar metadata for the lock segment action in the EditorView site, with an empty tooltip
 * and the editor category. It matches the lock content metadata except for its Id, text, icon, its
 * ActionType of LockSegmentAction, and a medium rather than large size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Values are get-only and set at construction, and Locations is an empty array rather than
    /// null.
    /// </summary>
    internal class LockSegmentActionInfo : IActionMetaData
    {
        #region Properties

        /// <inheritdoc />
        public string Id { get; } = "LockSegmentAction";

        /// <inheritdoc />
        public string Text { get; } = StringResources.LockSegmentAction_Name;

        /// <inheritdoc />
        public string TooltipText { get; } = string.Empty;

        /// <inheritdoc />
        public Icon Icon { get; } = PluginResources.LockSegmentAction_Icon;

        /// <inheritdoc />
        public ActionSize Size { get; } = ActionSize.Medium;

        /// <inheritdoc />
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; } = PluginTargetCommandBarSiteType.ListOrToolbar;

        /// <inheritdoc />
        public string TargetCommandBarSiteId { get; } = "EditorView";

        /// <inheritdoc />
        public string Category { get; } = StringResources.Category_Editor;

        /// <summary>
        /// Shortcut reassignment is allowed, though none of these properties declares a shortcut.
        /// </summary>
        public bool CanChangeShortcut { get; } = true;

        /// <inheritdoc />
        public bool VisibleToUsers { get; } = true;

        /// <inheritdoc />
        public Type ActionType { get; } = typeof(LockSegmentAction);

        /// <inheritdoc />
        public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();

        #endregion Properties

    }
}
