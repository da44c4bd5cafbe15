/*
 * Undoable command that sets a paragraph unit container node's revisions and TQA flags to
 * requested values and can put both back. The constructor records the node's current flags, Do
 * writes the new pair and Undo writes the recorded pair, so the command can swing the node back
 * and forth. Disposal releases nothing here.
 */
using System;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.DesktopEditor.Control.Implementation
{
    internal partial class ParagraphRevisionsCommand : AbstractCollectiveUndoCommand, IDisposable
    {
        internal ParagraphRevisionsCommand(ParagraphUnitContainerNode containerNode, bool containsRevisions, bool containsTQAs) : base(ResourceManagerAccess.GetString("ParagraphRevisionsCommand_Name"))
        {
            _ContainerNode = containerNode;
            // The old values are captured at construction, so build the command just before Do; a
            // change made between the two would be lost on Undo.
            _oldContainsRevisions = containerNode.ContainsRevisions;
            _newContainsRevisions = containsRevisions;
            _oldContainsTQAs = _ContainerNode.ContainsTQAs;
            _newContainsTQAs = containsTQAs;
        }

        private void ReleaseResources()
        {
        }

        public override void Do()
        {
            _ContainerNode.ContainsRevisions = _newContainsRevisions;
            _ContainerNode.ContainsTQAs = _newContainsTQAs;
        }

        public override void Undo()
        {
            // Both flags are restored together, even if only one of them was changed by Do.
            _ContainerNode.ContainsRevisions = _oldContainsRevisions;
            _ContainerNode.ContainsTQAs = _oldContainsTQAs;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public sealed override void Dispose()
        {
            // Calls the dispose path with true, which reaches ReleaseResources; suppressing
            // finalization afterwards leaves nothing for a finalizer to repeat.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
