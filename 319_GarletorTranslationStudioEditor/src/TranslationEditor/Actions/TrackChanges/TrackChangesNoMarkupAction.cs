/*
 * Declares the command metadata and the action that switches the active side-by-side editor to
 * MarkupDisplayMode.FinalOnly. The Info class binds the Id, resources, icon and EditorView site to
 * TrackChangesNoMarkupAction through ActionType. The action itself leaves all the work to
 * TrackChangesMarkupAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesNoMarkupActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        /// <summary>
        /// Must match the Id passed to the base constructor and the string ForceViewMode in
        /// TrackChangesShowOriginalAction uses to look this action up.
        /// </summary>
        public string Id { get { return "ReviewAction_TrackChanges_NoMarkup"; } }
        public string Text { get { return StringResources.TrackChangesNoMarkup_Name; } }
        public string TooltipText { get { return StringResources.TrackChangesCombobox_Tooltip; } }
        public string Category { get { return StringResources.Category_Editor_TrackChanges; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.Application; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        public Icon Icon { get { return ImageResources.TrackChanges_FinalModeToggle; } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        public Type ActionType { get { return typeof(TrackChangesNoMarkupAction); } }
        public ActionSize Size { get { return ActionSize.LargeIconAndTextOnBottom; } }
        #endregion
    }
    public class TrackChangesNoMarkupAction : TrackChangesMarkupAction
    {
        public TrackChangesNoMarkupAction(IEditorService editorService, ITrackChangesSelectViewModePopup popup, IEventAggregator eventAggergator, IEditorPreferences editorPreferences)
            : base("ReviewAction_TrackChanges_NoMarkup", StringResources.TrackChangesNoMarkup_Name, editorService, eventAggergator, editorPreferences, popup)
        {
            // FinalOnly leaves the stored ShowTrackedChanges display preference false, because
            // only IncludeMarkup sets it true.
            Init(MarkupDisplayMode.FinalOnly);
        }
        #region Actions Members

        public override void Execute()
        {
            // false clears HideTextTooltips, which the ShowOriginal action sets to true.
            ExecuteAction(false);
        }
        #endregion
    }
}
