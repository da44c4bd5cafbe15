/*
 * An undoable command that sets a paragraph container node's revision and TQA flags. The
 * constructor records the node's current flags, Do writes the requested values, and Undo writes
 * the recorded ones back. Cleanup is empty.
 */
using System;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.DesktopEditor.Control
{
	internal partial class ParagraphRevisionsCommand : AbstractCollectiveUndoCommand, IDisposable
	{
		internal ParagraphRevisionsCommand(ParagraphUnitContainerNode containerNode, bool containsRevisions, bool containsTQAs) :
			base(ResourceManagerAccess.GetString("ParagraphRevisionsCommand_Name"))
		{
			_ContainerNode = containerNode;
			// The old values are captured here, so Undo restores the flags as they were when the
			// command was built, not when Do ran.
			_oldContainsRevisions = containerNode.ContainsRevisions;
			_newContainsRevisions = containsRevisions;
			_oldContainsTQAs = _ContainerNode.ContainsTQAs;
			_newContainsTQAs = containsTQAs;
		}
		
		private void Cleanup()
		{
		}
		
		public override void Do()
		{
			_ContainerNode.ContainsRevisions = _newContainsRevisions;
			_ContainerNode.ContainsTQAs = _newContainsTQAs;
		}
		
		public override void Undo()
		{
			_ContainerNode.ContainsRevisions = _oldContainsRevisions;
			_ContainerNode.ContainsTQAs = _oldContainsTQAs;
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) { // free managed resources
				Cleanup();
			}
		}
		
		public sealed override void Dispose()
		{
			// Finalization is suppressed after cleanup.
			Dispose(true);
			// Take yourself off the Finalization queue 
			GC.SuppressFinalize(this);
		}
		
	}
}
