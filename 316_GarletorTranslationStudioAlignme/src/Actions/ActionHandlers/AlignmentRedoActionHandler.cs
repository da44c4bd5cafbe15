/*
 * Ties the "Redo" key to the shared undo-buffer handler, which is built in Redo mode over the
 * given undo buffer and side-by-side editor.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	public class AlignmentRedoActionHandler: UndoBufferActionHandler
	{
		public AlignmentRedoActionHandler(IEditableWithUndoBuffer undoBuffer, SideBySideEditor editor)
			: base(UndoBufferActionMode.Redo, undoBuffer, editor)
		{
			
		}

		public override string Key => "Redo";
	}
}
