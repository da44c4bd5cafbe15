/*
 * Holds only the command metadata for the reject-selected command: its Id, resources, icon, large
 * size and EditorView site, with ActionType pointing at TrackChangesRejectSelectedAction.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using System;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesRejectSelectedActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id { get { return "ReviewAction_TrackChanges_RejectSelected"; } }
        public string Text { get { return StringResources.TrackChangesRejectSelectedChanges; } }
        /// <summary>
        /// The tooltip reuses the label resource, as the reject-all metadata does.
        /// </summary>
        public string TooltipText { get { return StringResources.TrackChangesRejectSelectedChanges; } }
        public string Category { get { return StringResources.Category_Editor_TrackChanges; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.Application; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        /// <summary>
        /// Shares its icon with the reject-and-move-to-next command.
        /// </summary>
        public Icon Icon { get { return ImageResources.TrackChanges_RejectSelected; } }
        public ActionSize Size { get { return ActionSize.LargeIconAndTextOnBottom; } }
        public Type ActionType { get { return typeof(TrackChangesRejectSelectedAction); } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        /// <summary>
        /// A new empty array is built on each read.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        #endregion
    }
}
