/*
 * Redo command keyed "Redo". All of its behaviour comes from the undo-buffer base class, which it
 * sets up in Redo mode with the supplied undo buffer and side-by-side editor.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class RedoActionHandler : UndoBufferActionHandler
    {
        public override string Key
        {
            get { return "Redo"; }
        }

        public RedoActionHandler(IEditableWithUndoBuffer undoBuffer, SideBySideEditor editor)
            : base(UndoBufferActionMode.Redo, undoBuffer, editor)
        {
        }
    }
}
