using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    /// <summary>
    /// Base of the commands on the tracked changes of the active side-by-side view's target: accepting or rejecting all
    /// of them or those at the selection, and moving between them. Enabled while the active document is shown in a
    /// side-by-side view.
    /// </summary>
    public abstract class AbstractTrackChangesCommandAction : AbstractActiveDocumentEditingViewAction
    {
        protected AbstractTrackChangesCommandAction(string id, string text, IEditorService editorService, IEventAggregator eventAggregator)
            : base(id, text, editorService)
        {
            // The markup display mode decides what the target shows, and with it what the commands find.
            eventAggregator.GetEvent<MarkupDisplayModeChangedEvent>().Subscribe(e => UpdateAction());
        }

        protected SideBySideDocumentEditingView SideBySideDocumentEditingView => ActiveEditingView as SideBySideDocumentEditingView;

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && SideBySideDocumentEditingView != null;
        }

        /// <summary>
        /// Accepts every tracked change of the target; false when it holds none.
        /// </summary>
        protected bool AcceptAllTrackChanges()
        {
            var target = TargetWithRevisions();
            target?.ApplyAllDocumentRevisions();
            return target != null;
        }

        /// <summary>
        /// Rejects every tracked change of the target; false when it holds none.
        /// </summary>
        protected bool RejectAllTrackChanges()
        {
            var target = TargetWithRevisions();
            target?.RejectAllDocumentRevisions();
            return target != null;
        }

        /// <summary>
        /// Accepts the tracked changes the target's selection touches.
        /// </summary>
        protected void AcceptSelectedTrackChange()
        {
            SideBySideDocumentEditingView?.SideBySideEditor.Target.ApplyRevisionsAtSelection();
        }

        /// <summary>
        /// Rejects the tracked changes the target's selection touches.
        /// </summary>
        protected void RejectSelectedTrackChange()
        {
            SideBySideDocumentEditingView?.SideBySideEditor.Target.RejectRevisionsAtSelection();
        }

        private IFrameworkEditControl TargetWithRevisions()
        {
            var view = SideBySideDocumentEditingView;
            var root = view?.TargetDocument?.RootContainer;
            if (root == null || !root.FindAllNodes(node => node is IRevisionMarkerContainerNode, true).Any())
            {
                return null;
            }
            return view.SideBySideEditor.Target;
        }
    }
}
