/*
 * Undoable command that moves the side-by-side editor's active row. It records the row that is
 * active when the command is built as the Undo target, and Do and Redo apply the new row.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Commands
{
    internal class ActiveSegmentCommand : ICollectiveUndoCommand, IUndoCommand
    {
        private readonly SideBySideEditor _editor;
        private readonly int _activeRowBefore;
        private readonly int _activeRowAfter;
        public ActiveSegmentCommand(SideBySideEditor editor, int newActiveRowNumber)
        {
            _editor = editor;
            // This value is captured in the constructor, so the command must be built before the
            // editor's active row changes.
            _activeRowBefore = editor.ActiveRowNumber;
            _activeRowAfter = newActiveRowNumber;

        }

        public virtual void Do()
        {
            // A new row number of zero or less leaves the active row as it is. Undo still restores
            // the earlier row.
            if (_activeRowAfter > 0)
            {
                _editor.ActiveRowNumber = _activeRowAfter;
            }
        }

        public virtual void Redo()
        {
            if (_activeRowAfter > 0)
            {
                _editor.ActiveRowNumber = _activeRowAfter;
            }
        }

        public virtual void Undo()
        {
            _editor.ActiveRowNumber = _activeRowBefore;
        }

        public string Name { get; set; }
        public bool IsSource { get; set; }
    }
}
