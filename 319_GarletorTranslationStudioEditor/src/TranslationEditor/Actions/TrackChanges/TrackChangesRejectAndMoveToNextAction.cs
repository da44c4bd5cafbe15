/*
 * Declares metadata and the action bound to Alt+F9 that rejects the selected tracked change and
 * then moves on. Execute calls RejectSelectedTrackChange from AbstractTrackChangesCommandAction.
 * It then hands the view to TrackChangesFindRevisionsHelper to search forwards for the next
 * revision marker, passing the event aggregator along.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesRejectAndMoveToNextActionInfo : IActionMetaData
    {
        #region IActionMetaData Members
        public string Id { get { return "ReviewAction_TrackChanges_RejectAndMoveToNext"; } }
        public string Text { get { return StringResources.TrackChangesRejectChangeAndMoveToNext; } }
        public string TooltipText { get { return StringResources.TrackChangesRejectChangeAndMoveToNext_ToolTip; } }
        public string Category { get { return StringResources.Category_Editor_TrackChanges; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.Application; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        public Icon Icon { get { return ImageResources.TrackChanges_RejectSelected; } }
        /// <summary>
        /// Small icon with text, unlike the Info classes of the reject-all, reject-selected and
        /// view-mode commands, which use a large icon with text below.
        /// </summary>
        public ActionSize Size { get { return ActionSize.SmallIconAndText; } }
        public Type ActionType { get { return typeof(TrackChangesRejectAndMoveToNextAction); } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        #endregion
    }

    [Shortcut(Keys.Alt | Keys.F9)]
    public class TrackChangesRejectAndMoveToNextAction : AbstractTrackChangesCommandAction
    {
        /// <summary>
        /// The base also receives this aggregator; this copy is the one Execute hands to the
        /// revision search.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        public TrackChangesRejectAndMoveToNextAction(IEditorService editorService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_RejectAndMoveToNext", StringResources.TrackChangesRejectChangeAndMoveToNext,
            editorService, eventAggregator)
        {
            Style = ActionStyle.Default;
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                // Rejection comes first, so the forward search runs on the document as it stands
                // after the reject. The search runs unconditionally after the reject call.
                RejectSelectedTrackChange();
                TrackChangesFindRevisionsHelper.LocateAndHighlightNextRevisionMarker(SideBySideDocumentEditingView, TrackChangesFindRevisionsHelper.SearchDirection.Forwards, _eventAggregator);
            }
        }
    }
}
