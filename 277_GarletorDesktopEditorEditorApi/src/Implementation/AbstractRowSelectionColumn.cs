/*
 * Interactive column for selecting rows with the mouse. On mouse up, a Ctrl click toggles the
 * clicked row and a Shift click selects the range from the active row. A click with no modifier
 * clears the selection and makes the clicked row active. Entering a cell swaps the cursor to a
 * hand and leaving the cell restores the previous one. The column also keeps a minimized state
 * that triggers a redraw when it changes, and it relays content-changed events to its subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public abstract class AbstractRowSelectionColumn : AbstractCustomColumn, IInteractiveCustomColumn
    {
        #region Minimized behaviour
        private bool _isMinimized;

        public bool IsMinimized
        {
            get { return _isMinimized; }
            set
            {
                // Redraws only on a real change, so setting the current value again does nothing.
                if (_isMinimized != value)
                {
                    _isMinimized = value;
                    // The column height may need recalculation
                    EditControl.Redraw();
                }
            }
        }

        /// <summary>
        /// Width, in pixels, for subclasses to use while the column is minimized.
        /// </summary>
        private int _minimizedWidth = 6;
        protected int MinimizedWidth
        {
            get => _minimizedWidth;
            set => _minimizedWidth = value;
        }

        #endregion
        #region Event interception

        /// <summary>
        /// Forwards the original sender and arguments. The null-conditional call makes this
        /// harmless when there are no subscribers.
        /// </summary>
        public virtual void OnContentChanged(object sender, CustomColumnContentChangedEventArgs args)
        {
            ContentChanged?.Invoke(sender, args);
        }

        public event EventHandler<CustomColumnContentChangedEventArgs> ContentChanged;
        #endregion

        #region Mouse event handlers

        public virtual InteractiveEventFlags EventFlags
        {
            // The mouse events this column declares it handles.
            get { return InteractiveEventFlags.MouseDown | InteractiveEventFlags.MouseDoubleClick | InteractiveEventFlags.MouseUp | InteractiveEventFlags.MouseRightDown | InteractiveEventFlags.MouseRightUp | InteractiveEventFlags.MouseEnteringCell | InteractiveEventFlags.MouseLeavingCell; }
        }

        public virtual void OnCellMouseDown(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
        }

        public virtual void OnCellMouseDoubleClick(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
        }

        public virtual void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            // The test is exact equality, so Ctrl+Shift matches neither branch and falls through
            // to the plain-click case.
            if (Control.ModifierKeys == Keys.Control)
            {
                if (row.Selected)
                {
                    EditControl.ClearRowSelection(row);
                }
                else
                {
                    EditControl.SelectRow(row);
                }
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                // The selection is cleared first so the range replaces it rather than adding to
                // it. The range is anchored at the row that is currently active.
                EditControl.ClearAllRowSelections();
                EditControl.SelectRowRange(EditControl.ActiveRow, row);
            }
            else
            {
                // A plain click drops all row selections and moves the active row to the clicked
                // row.
                EditControl.ClearAllRowSelections();
                EditControl.ActiveRow = row;
            }
        }

        public virtual void OnCellMouseMove(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public virtual void OnCellMouseRightDown(IRowInfo row, System.Drawing.Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e) { }
        public virtual void OnCellMouseRightUp(IRowInfo row, System.Drawing.Rectangle cellBounds, System.Windows.Forms.MouseEventArgs e) { }

        public virtual void OnCellMouseEntering(IRowInfo row, Rectangle cellBounds, IRowInfo leavingRow, Rectangle leavingCellBounds)
        {
            // The cursor in use on entry is saved so OnCellMouseLeaving can restore it. This
            // relies on each enter being followed by a leave.
            _previousCursor = EditControl.Control.Cursor;
            EditControl.Control.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        public virtual void OnCellMouseLeaving(IRowInfo row, Rectangle cellBounds, IRowInfo enteringRow, Rectangle enteringCellBounds)
        {
            EditControl.Control.Cursor = _previousCursor;
        }


        #endregion

        private Cursor _previousCursor;

    }
}
