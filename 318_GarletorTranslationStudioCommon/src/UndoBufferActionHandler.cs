/*
 * Drives either the undo or the redo command of a side-by-side editor, chosen by the mode fixed at
 * construction. It listens to the undo buffer's change event so the command is enabled only while
 * the buffer can undo or redo. Each time the popup opens, it fills the popup with the buffer's
 * operation names. When the popup asks to close, it applies the user's selection as a multi-step
 * undo or redo on the editor. Dispose detaches both event subscriptions.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.Common
{
    public class UndoBufferActionHandler : AbstractKeyedRetargetableActionHandler, IRetargetableActionHandlerWithPopup
    {
        /// <summary>
        /// The longest operation name GetShortUndoOperationName keeps before it appends an
        /// ellipsis.
        /// </summary>
        private const int MAX_UNDO_OP_NAME = 50;
        public enum UndoBufferActionMode { Undo, Redo }
        private readonly UndoBufferActionHandler.UndoBufferActionMode _mode;
        private readonly IEditableWithUndoBuffer _undoBuffer;
        private readonly SideBySideEditor _editor;
        private readonly UndoBufferPopupControl _popupControl;

        public static string GetShortUndoOperationName(string longName)
        {
            // A 60-character name becomes its first 50 characters plus "...", 53 in all; a name of
            // 50 characters or fewer is returned unchanged.
            if (longName.Length > MAX_UNDO_OP_NAME)
            {
                return string.Format("{0}...", longName.Substring(0, MAX_UNDO_OP_NAME));
            }

            return longName;
        }

        public UndoBufferActionHandler(UndoBufferActionMode mode, IEditableWithUndoBuffer undoBuffer, SideBySideEditor editor)
        {
            _mode = mode;
            _undoBuffer = undoBuffer;
            _editor = editor;

            _popupControl = new UndoBufferPopupControl();
            // The popup's mode mirrors the handler's, so the listed names and the selected count
            // refer to the same direction.
            _popupControl.Mode = (_mode == UndoBufferActionMode.Undo) ? UndoBufferPopupControl.ControlMode.Undo : UndoBufferPopupControl.ControlMode.Redo;
            _popupControl.RequestClosePopup += _popupControl_RequestClosePopup;

            // Removed again in Dispose; while it is attached, the buffer's event keeps this
            // handler reachable.
            _undoBuffer.UndoBufferChanged += UndoBufferChangedHandler;

            // initial state
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            if (_mode == UndoBufferActionMode.Undo)
            {
                Enabled = _undoBuffer.CanUndo;
            }
            else
            {
                Enabled = _undoBuffer.CanRedo;
            }
        }

        public void UpdatePopupControl()
        {
            // Names are read only here, just before the popup shows, so the list reflects the
            // buffer at that moment and is not updated while it is open.
            _popupControl.OperationNames = (_mode == UndoBufferActionMode.Undo) ? _undoBuffer.UndoOperationNames : _undoBuffer.RedoOperationNames;
        }

        private void UndoBufferChangedHandler(IEditableWithUndoBuffer view)
        {
            // Only the enabled state is refreshed on each buffer change; the popup list waits for
            // the next OnShowingPopup.
            UpdateEnabled();
        }

        private void _popupControl_RequestClosePopup(object sender, EventArgs e)
        {
            if (_mode == UndoBufferActionMode.Undo)
            {
                // Applies as many steps as the user selected in the popup; the editor performs
                // them, not the buffer.
                _editor.UndoMultiple(_popupControl.SelectedOperationCount);
            }
            else
            {
                _editor.RedoMultiple(_popupControl.SelectedOperationCount);
            }
        }

        #region AbstractRetargetableActionHandler implementation

        /// <summary>
        /// Plain activation of the command performs a single undo or redo through the editor.
        /// </summary>
        public override void Execute()
        {
            if (_mode == UndoBufferActionMode.Undo)
            {
                _editor.Undo();
            }
            else
            {
                _editor.Redo();
            }
        }

        public void OnShowingPopup()
        {
            UpdatePopupControl();
        }

        public void OnPopupClosed()
        {
        }

        public IPopupControl PopupControl
        {
            get { return _popupControl; }
        }

        /// <summary>
        /// Undo and redo handlers report separate keys that follow the mode.
        /// </summary>
        public override string Key
        {
            get { return (_mode == UndoBufferActionMode.Undo) ? "Undo" : "Redo"; }
        }

        #endregion

        /// <summary>
        /// Both fields are null-checked before unsubscribing.
        /// </summary>
        public override void Dispose()
        {
            if (_popupControl != null)
            {
                _popupControl.RequestClosePopup -= _popupControl_RequestClosePopup;
            }

            if (_undoBuffer != null)
            {
                _undoBuffer.UndoBufferChanged -= UndoBufferChangedHandler;
            }
        }
    }
}
