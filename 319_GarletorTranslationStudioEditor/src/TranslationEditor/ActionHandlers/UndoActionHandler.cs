/*
 * Undo command whose behaviour comes entirely from the undo-buffer base class, set up in Undo mode
 * with the supplied undo buffer and side-by-side editor.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class UndoActionHandler : UndoBufferActionHandler
    {
        public UndoActionHandler(IEditableWithUndoBuffer undoBuffer, SideBySideEditor editor)
            : base(UndoBufferActionMode.Undo, undoBuffer, editor)
        {
        }
    }
}
