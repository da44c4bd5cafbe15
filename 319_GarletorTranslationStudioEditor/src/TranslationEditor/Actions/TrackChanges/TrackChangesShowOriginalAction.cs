/*
 * Declares metadata and the action for MarkupDisplayMode.ExcludeMarkup, which also keeps the
 * shared view mode in step with the editor. On a view change it subscribes to the active
 * document's ContentChanged. If the new editor's mode then differs from CurrentViewMode, it runs
 * the matching mode action through IActionService, so the shared value, preferences, popup and
 * event follow the editor. When content changes while ExcludeMarkup is in effect, it forces
 * IncludeMarkup the same way. Unlike the other mode actions, its Execute hides text tooltips.
 */
using Garletor.DesktopEditor.EditorApi;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesShowOriginalActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id { get { return "ReviewAction_TrackChanges_ShowOriginal"; } }
        public string Text { get { return StringResources.TrackChangesShowOriginal_Name; } }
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
        public Icon Icon { get { return ImageResources.TrackChanges_ShowOriginal; } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        public Type ActionType { get { return typeof(TrackChangesShowOriginalAction); } }
        public ActionSize Size { get { return ActionSize.LargeIconAndTextOnBottom; } }
        #endregion
    }

    public class TrackChangesShowOriginalAction : TrackChangesMarkupAction
    {
        private readonly IActionService _actionService;

        public TrackChangesShowOriginalAction(IEditorService editorService, ITrackChangesSelectViewModePopup popup, IActionService actionService,
        IEventAggregator eventAggregator, IEditorPreferences editorPreferences)
            : base("ReviewAction_TrackChanges_ShowOriginal", StringResources.TrackChangesShowOriginal_Name, editorService, eventAggregator, editorPreferences, popup)
        {
            _actionService = actionService;
            Init(MarkupDisplayMode.ExcludeMarkup);
        }

        protected override void OnActiveViewChanged()
        {
            base.OnActiveViewChanged();
            if (ActiveDocument != null)
            {
                // Removing before adding keeps repeated view changes on the same document from
                // attaching this handler more than once.
                ActiveDocument.ContentChanged -= ActiveDocument_ContentChanged;
                ActiveDocument.ContentChanged += ActiveDocument_ContentChanged;
            }
            // Example: the new view's editor shows FinalOnly while CurrentViewMode is
            // IncludeMarkup. ForceViewMode(FinalOnly) then runs the NoMarkup action, whose
            // ExecuteAction sets CurrentViewMode to FinalOnly.
            if(SideBySideDocumentEditingView != null &&
               SideBySideDocumentEditingView.SideBySideEditor.ShowTrackedChanges != CurrentViewMode)
            {
                ForceViewMode(SideBySideDocumentEditingView.SideBySideEditor.ShowTrackedChanges);
            }
        }

        void ActiveDocument_ContentChanged(IDocument document)
        {
            if (SideBySideDocumentEditingView != null)
            {
                // Both the editor's mode and the shared value are checked, so either being
                // ExcludeMarkup is enough to switch back to IncludeMarkup once the content
                // changes.
                if (SideBySideDocumentEditingView.SideBySideEditor.ShowTrackedChanges == MarkupDisplayMode.ExcludeMarkup ||
                    CurrentViewMode == MarkupDisplayMode.ExcludeMarkup)
                {
                    ForceViewMode(MarkupDisplayMode.IncludeMarkup);
                }
            }
        }

        #region Actions Members
        public override void Execute()
        {
            ExecuteAction(true);
        }
        #endregion

        /// <summary>
        /// Maps a mode to the Id of the action that applies it and executes that action, so every
        /// change goes through ExecuteAction rather than setting the editor directly. A mode with
        /// no case returns without doing anything.
        /// </summary>
        private void ForceViewMode(MarkupDisplayMode mode)
        {
            string actionId = null;
            switch(mode)
            {
                case MarkupDisplayMode.FinalOnly:
                    actionId = "ReviewAction_TrackChanges_NoMarkup";
                    break;
                case MarkupDisplayMode.IncludeMarkup:
                    actionId = "ReviewAction_TrackChanges_ShowMarkup";
                    break;
                case MarkupDisplayMode.ExcludeMarkup:
                    actionId = "ReviewAction_TrackChanges_ShowOriginal";
                    break;
                default:
                    return;
            }
            _actionService.GetAction(actionId).Execute();
        }
    }
}
