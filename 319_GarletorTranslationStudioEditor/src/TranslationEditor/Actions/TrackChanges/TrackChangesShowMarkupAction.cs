/*
 * Declares metadata and the action that switches the active side-by-side editor to
 * MarkupDisplayMode.IncludeMarkup, with all behaviour inherited from TrackChangesMarkupAction.
 * IncludeMarkup is also the value the base constructor puts into the shared CurrentViewMode. It is
 * also the mode TrackChangesShowOriginalAction forces when document content changes while the
 * original is shown.
 */
using System.Drawing;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesShowMarkupActionInfo : IActionMetaData
    {
        #region IActionMetaData Override Members
        public string Id { get { return "ReviewAction_TrackChanges_ShowMarkup"; } }
        public string Text { get { return StringResources.TrackChangesShowMarkup_Name; } }
        /// <summary>
        /// The NoMarkup, ShowMarkup and ShowOriginal metadata all use this combobox tooltip
        /// resource.
        /// </summary>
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
        public Icon Icon { get { return ImageResources.TrackChanges_ShowMarkup; } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        public Type ActionType { get { return typeof(TrackChangesShowMarkupAction); } }
        public ActionSize Size { get { return ActionSize.LargeIconAndTextOnBottom; } }
        #endregion
    }

    public class TrackChangesShowMarkupAction : TrackChangesMarkupAction
    {
        public TrackChangesShowMarkupAction(IEditorService editorService, ITrackChangesSelectViewModePopup popup, IEventAggregator eventAggregator, IEditorPreferences editorPreferences)
            : base("ReviewAction_TrackChanges_ShowMarkup", StringResources.TrackChangesShowMarkup_Name, editorService, eventAggregator, editorPreferences, popup)
        {
            // Only this mode makes ExecuteAction store true in the ShowTrackedChanges display
            // preference.
            Init(MarkupDisplayMode.IncludeMarkup);
        }
        #region Actions Members
        public override void Execute()
        {
            // false clears HideTextTooltips in case ShowOriginal set it.
            ExecuteAction(false);
        }
        #endregion
    }
}
