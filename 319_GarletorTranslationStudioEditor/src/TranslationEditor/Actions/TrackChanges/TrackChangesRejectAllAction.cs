/*
 * Declares metadata and the action that calls RejectAllTrackChanges, from
 * AbstractTrackChangesCommandAction, on the active side-by-side document. When that call returns
 * false, Execute tells the user through IMessageService. With no side-by-side view it does nothing
 * and shows no message.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    class TrackChangesRejectAllActionInfo : IActionMetaData
    {
        #region IActionMetaData Override Members
        public string Id { get { return "ReviewAction_TrackChanges_RejectAllChanges"; } }
        public string Text { get { return StringResources.TrackChangesRejectAllChanges; } }
        /// <summary>
        /// Text and tooltip share one resource string, so the hover text repeats the label.
        /// </summary>
        public string TooltipText { get { return StringResources.TrackChangesRejectAllChanges; } }
        public string Category { get { return StringResources.Category_Editor_TrackChanges; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.Application; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        public Icon Icon { get { return ImageResources.TrackChanges_RejectAllChanges; } }
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public IEnumerable<IActionLocation> Locations { get { return new IActionLocation[0]; } }
        public Type ActionType { get { return typeof(TrackChangesRejectAllAction); } }
        public ActionSize Size { get { return ActionSize.LargeIconAndTextOnBottom; } }
        #endregion
    }

    class TrackChangesRejectAllAction : AbstractTrackChangesCommandAction
    {
        /// <summary>
        /// Used only to report a false result from RejectAllTrackChanges.
        /// </summary>
        private readonly IMessageService _messageService;

        public TrackChangesRejectAllAction(IEditorService editorService, IMessageService messageService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_RejectAllChanges", StringResources.TrackChangesRejectAllChanges, editorService, eventAggregator)
        {
            // Default style, in contrast to the CheckButton style of TrackChangesToggleAction.
            Style = ActionStyle.Default;
            _messageService = messageService;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                // A false return shows the TrackChangesMessage_NoChangesToReject information
                // message; a true return finishes silently.
                if (!RejectAllTrackChanges())
                {
                    _messageService.ShowInformation(StringResources.TrackChangesMessage_NoChangesToReject);
                }
            }
        }

    }
}
