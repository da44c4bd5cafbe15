/*
 * Ties the "Undo" key to the shared undo-buffer handler, which is built in Undo mode over the
 * given undo buffer and side-by-side editor.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	public class AlignmentUndoActionHandler: UndoBufferActionHandler
	{

		public AlignmentUndoActionHandler(IEditableWithUndoBuffer undoBuffer, SideBySideEditor editor)
			: base(UndoBufferActionMode.Undo, undoBuffer, editor)
		{

		}

		public override string Key => "Undo";
	}
}
