/*
 * Moves the caret and selection over a list of row layouts, each an ordered list of caret stops,
 * and turns keys, mouse actions and clipboard commands into edits on the edited document. Each
 * navigation method first finds a position's row and stop index, then steps across the stops,
 * passing over stops that are not visible and rows that are hidden. Each edit first copies the
 * selection (or a range built from it) into the document's active range, because the document's
 * edits act on that range. When the edit succeeds, FollowActiveRange sets the selection from the
 * active range and scrolls the caret into view. A left mouse down on content starts a drag
 * selection, which mouse moves extend and mouse up ends; clicks over a custom column go to that
 * column instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// The caret and selection, the keyboard and mouse, and the edits they make.
/// </summary>
public abstract partial class AbstractFrameworkEditControl
{
    /// <summary>
    /// Set by a left mouse down on content and cleared on mouse up; while it is set, a move with
    /// the left button held extends the selection.
    /// </summary>
    private bool _MouseSelecting;

    #region Caret stops

    /// <summary>
    /// Finds the row layout and stop index of a position.
    /// </summary>
    private bool Locate(Position position, out int layoutIndex, out int stopIndex)
    {
        // A linear scan in which the first row whose layout holds the position wins, so the cost
        // grows with the number of rows.
        for (layoutIndex = 0; layoutIndex < _Layouts.Count; layoutIndex++)
        {
            stopIndex = _Layouts[layoutIndex].IndexOf(position);
            if (stopIndex >= 0)
            {
                return true;
            }
        }
        // When no row holds the position, both indexes are -1; callers then fall back to the first
        // position, to the position itself, or to null.
        layoutIndex = -1;
        stopIndex = -1;
        return false;
    }

    /// <summary>
    /// The first place the caret can be in the document, or null when there is no row.
    /// </summary>
    internal Position FirstPosition()
    {
        // Hidden rows are skipped. If every row is hidden, the first row's first stop is used
        // anyway, and the result is null only when there are no layouts.
        foreach (RowLayout layout in _Layouts)
        {
            if (!layout.Row.Hidden)
            {
                return FirstVisibleStop(layout);
            }
        }
        return _Layouts.Count > 0 ? FirstVisibleStop(_Layouts[0]) : null;
    }

    internal Position LastPosition()
    {
        // Walks back from the last row, skipping hidden rows and rows without stops; the row's
        // last stop is returned even when it is not visible.
        for (int i = _Layouts.Count - 1; i >= 0; i--)
        {
            if (!_Layouts[i].Row.Hidden && _Layouts[i].Stops.Count > 0)
            {
                return _Layouts[i].Stops[_Layouts[i].Stops.Count - 1].Position;
            }
        }
        return null;
    }

    private static Position FirstVisibleStop(RowLayout layout)
    {
        foreach (RowLayout.CaretStop stop in layout.Stops)
        {
            if (stop.Visible)
            {
                return stop.Position;
            }
        }
        // When no stop is visible, the first stop is used anyway; a row without stops gives null.
        return layout.Stops.Count > 0 ? layout.Stops[0].Position : null;
    }

    /// <summary>
    /// The position one character (or, by word, one word start) before or after a position, passing over content
    /// that takes no room; within the row when withinRow is set, else on into the next shown row.
    /// </summary>
    internal Position StepPosition(Position from, int direction, bool byWord, bool withinRow)
    {
        int layoutIndex;
        int stopIndex;
        // A position that is in no row goes to the document's first position instead of null.
        if (!Locate(from, out layoutIndex, out stopIndex))
        {
            return FirstPosition();
        }
        // Each pass moves one stop in the given direction; stops that are not visible are passed
        // over by the continue statements below.
        while (true)
        {
            stopIndex += direction;
            RowLayout layout = _Layouts[layoutIndex];
            if (stopIndex < 0 || stopIndex >= layout.Stops.Count)
            {
                if (withinRow)
                {
                    return null;
                }
                // Leaving the row: passes over hidden rows in the same direction, and returns null
                // past the first or last row.
                do
                {
                    layoutIndex += direction;
                }
                while (layoutIndex >= 0 && layoutIndex < _Layouts.Count && _Layouts[layoutIndex].Row.Hidden);
                if (layoutIndex < 0 || layoutIndex >= _Layouts.Count)
                {
                    return null;
                }
                layout = _Layouts[layoutIndex];
                // A new row is entered at its near end: the first stop going right, the last going
                // left. A visible stop there is returned even when moving by word.
                stopIndex = direction > 0 ? 0 : layout.Stops.Count - 1;
                if (layout.Stops[stopIndex].Visible)
                {
                    return layout.Stops[stopIndex].Position;
                }
                // If that end stop is not visible, the next pass moves one more stop into the row.
                continue;
            }
            RowLayout.CaretStop stop = layout.Stops[stopIndex];
            if (!stop.Visible)
            {
                continue;
            }
            // By word, the step stops at a word start or at either end of the row. For example,
            // Ctrl+Right from stop 2 of a six-stop row whose only word start is stop 4 returns
            // stop 4; with no word start it returns stop 5.
            if (!byWord || IsWordStart(stop.Position) || stopIndex == 0 || stopIndex == layout.Stops.Count - 1)
            {
                return stop.Position;
            }
        }
    }

    /// <summary>
    /// The position itself, or, when it is before content that takes no room, the next place that shows: the
    /// caret is drawn there, and a character deleted forward is the one after it.
    /// </summary>
    internal Position VisibleFrom(Position position)
    {
        int layoutIndex;
        int stopIndex;
        if (!Locate(position, out layoutIndex, out stopIndex))
        {
            return position;
        }
        List<RowLayout.CaretStop> stops = _Layouts[layoutIndex].Stops;
        // Stops at the row's last stop even when that stop is not visible, so the result is always
        // a stop of the same row.
        while (stopIndex < stops.Count - 1 && !stops[stopIndex].Visible)
        {
            stopIndex++;
        }
        return stops[stopIndex].Position;
    }

    /// <summary>
    /// The position on the line a number of lines above (negative) or below, nearest the same x.
    /// </summary>
    internal Position LinePosition(Position from, int lines)
    {
        int layoutIndex;
        int stopIndex;
        if (!Locate(from, out layoutIndex, out stopIndex))
        {
            return FirstPosition();
        }
        RowLayout layout = _Layouts[layoutIndex];
        // The caret's x is kept, and the target line is counted within this row, where it may fall
        // outside the row's lines.
        int x = layout.Stops[stopIndex].X;
        int line = layout.Stops[stopIndex].Line + lines;
        while (line < 0 || line >= layout.Lines.Count)
        {
            int step = line < 0 ? -1 : 1;
            int next = layoutIndex + step;
            while (next >= 0 && next < _Layouts.Count && _Layouts[next].Row.Hidden)
            {
                next += step;
            }
            if (next < 0 || next >= _Layouts.Count)
            {
                // With no shown row further, the line is clamped to the first or last line of the
                // row reached.
                line = line < 0 ? 0 : layout.Lines.Count - 1;
                break;
            }
            line = line < 0 ? line + _Layouts[next].Lines.Count : line - layout.Lines.Count;
            layoutIndex = next;
            layout = _Layouts[layoutIndex];
        }
        return layout.Stops[layout.NearestStop(line, x)].Position;
    }

    /// <summary>
    /// The first or last place on the line of a position.
    /// </summary>
    internal Position LineEdge(Position from, bool end)
    {
        int layoutIndex;
        int stopIndex;
        if (!Locate(from, out layoutIndex, out stopIndex))
        {
            return FirstPosition();
        }
        RowLayout layout = _Layouts[layoutIndex];
        int line = layout.Stops[stopIndex].Line;
        Position edge = null;
        // Scans the whole row: a move to the start keeps the first visible stop on the line, and a
        // move to the end keeps the last.
        foreach (RowLayout.CaretStop stop in layout.Stops)
        {
            if (stop.Line == line && stop.Visible)
            {
                edge = stop.Position;
                if (!end)
                {
                    break;
                }
            }
        }
        // A line with no visible stop leaves the caret where it was.
        return edge ?? from;
    }

    /// <summary>
    /// How many lines a page up or down moves: as many as the control shows.
    /// </summary>
    internal int PageLines()
    {
        // For example, a client height of 400 with a font height of 16 moves 25 lines; both Max
        // calls keep a zero height from dividing by zero or moving no lines.
        return Math.Max(1, ClientSize.Height / Math.Max(1, Font.Height));
    }

    /// <summary>
    /// The first or last place of the row of a position.
    /// </summary>
    internal Position RowEdge(Position from, bool end)
    {
        int layoutIndex;
        int stopIndex;
        if (!Locate(from, out layoutIndex, out stopIndex))
        {
            return null;
        }
        RowLayout layout = _Layouts[layoutIndex];
        // The row's end is its last stop even when that stop is not visible, while its start is
        // the first visible stop.
        return end ? layout.Stops[layout.Stops.Count - 1].Position : FirstVisibleStop(layout);
    }

    #endregion

    #region Edits

    /// <summary>
    /// Whether the user may edit here: the control is not read-only and its document is one the engine edits.
    /// </summary>
    protected virtual bool CanEdit()
    {
        // Also requires a valid selection, so no edit starts from a caret that is not in the
        // document.
        return !_IsReadOnly && EditedDocument != null && _Selection.IsValid;
    }

    /// <summary>
    /// Types text at the caret, over the selection.
    /// </summary>
    public virtual void TypeText(string text)
    {
        if (!CanEdit() || string.IsNullOrEmpty(text))
        {
            return;
        }
        AbstractFrameworkDocument document = EditedDocument;
        // The document types over its active range, so the selection is copied there first. The
        // selection follows only when TypeText reports that it changed the content.
        document.MoveActiveRange(_Selection);
        if (document.TypeText(text, _IsOverwriteModeEnabled, IsTrackingChanges))
        {
            FollowActiveRange(document);
        }
    }

    /// <summary>
    /// Deletes the selection, or, when it is empty, the character before (backward) or after the caret in its row.
    /// </summary>
    internal void DeleteCharacter(bool backward)
    {
        if (!CanEdit())
        {
            return;
        }
        AbstractFrameworkDocument document = EditedDocument;
        // With an empty selection, a range of one step is built inside the caret's row. Forward,
        // it starts at the next visible place, so content that takes no room right after the caret
        // is not counted as the deleted character.
        if (_Selection.IsEmpty)
        {
            Position caret = backward ? _Selection.Upto : VisibleFrom(_Selection.Upto);
            Position other = StepPosition(caret, backward ? -1 : 1, false, true);
            // At the start or end of a row the step gives null and nothing is deleted, because the
            // step does not cross rows.
            if (other == null)
            {
                return;
            }
            // The range is ordered from earlier to later in both directions.
            document.MoveActiveRange(new ContentRange(backward ? other : caret, backward ? caret : other));
        }
        else
        {
            document.MoveActiveRange(_Selection);
        }
        if (document.DeleteActiveRange(IsTrackingChanges))
        {
            FollowActiveRange(document);
        }
    }

    /// <summary>
    /// Deletes from the caret up to a position in its row.
    /// </summary>
    internal void DeleteTo(Position upto)
    {
        if (!CanEdit() || upto == null)
        {
            return;
        }
        AbstractFrameworkDocument document = EditedDocument;
        // Starts from the earlier end of the selection, whichever way it was made.
        document.MoveActiveRange(new ContentRange(new ContentRange(_Selection).First, upto));
        if (document.DeleteActiveRange(IsTrackingChanges))
        {
            FollowActiveRange(document);
        }
    }

    /// <summary>
    /// Puts the selection where the document's active range is after an edit.
    /// </summary>
    internal void FollowActiveRange(IAbstractFrameworkDocument document)
    {
        ContentRange range = document.ActiveRange;
        // The selection moves only when the active range ends at a valid position, but the caret
        // is scrolled into view either way.
        if (range != null && range.Upto != null && range.Upto.IsValid)
        {
            _Selection.SetRange(range.From, range.Upto);
        }
        ScrollCaretIntoView();
    }

    public virtual void Copy()
    {
        // Copying needs a document and a non-empty valid selection but not editing rights, so it
        // also works in read-only mode.
        if (_Document == null || !_Selection.IsValid || _Selection.IsEmpty)
        {
            return;
        }
        _Document.MoveActiveRange(_Selection);
        string text = _Document.CopyAsText(false);
        if (!string.IsNullOrEmpty(text))
        {
            Clipboard.SetText(text);
        }
    }

    public virtual void Cut()
    {
        if (!CanEdit() || _Selection.IsEmpty)
        {
            return;
        }
        // The selection is not empty here, so DeleteCharacter deletes the selection rather than a
        // single character.
        Copy();
        DeleteCharacter(true);
    }

    public virtual void Paste()
    {
        if (!CanEdit() || !Clipboard.ContainsText())
        {
            return;
        }
        // Line breaks become spaces, with each CRLF becoming one space; for example, "a\r\nb" is
        // typed as "a b".
        string text = Clipboard.GetText().Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        TypeText(text);
    }

    internal void Undo()
    {
        RunUndoBuffer(true);
    }

    internal void Redo()
    {
        RunUndoBuffer(false);
    }

    private void RunUndoBuffer(bool undo)
    {
        // Undo and redo work only when the document's undo buffer is the UndoBuffer class, and
        // never in read-only mode. Afterwards the selection follows the document's active range.
        UndoBuffer buffer = _Document == null ? null : _Document.UndoBuffer as UndoBuffer;
        if (buffer == null || _IsReadOnly)
        {
            return;
        }
        if (undo)
        {
            buffer.Undo();
        }
        else
        {
            buffer.Redo();
        }
        FollowActiveRange(_Document);
    }

    /// <summary>
    /// Selects the whole content of the caret's row.
    /// </summary>
    public virtual void SelectAll()
    {
        // Select all covers only the caret's row, from its first visible stop to its last stop.
        Position first = RowEdge(_Selection.Upto, false);
        Position last = RowEdge(_Selection.Upto, true);
        if (first != null && last != null)
        {
            _Selection.SetRange(first, last);
        }
    }

    #endregion

    #region Keyboard

    protected override bool IsInputKey(Keys keyData)
    {
        // Without this, Windows Forms would treat the arrow, Home, End and Page keys as navigation
        // keys for the form, and OnKeyDown would not receive them.
        switch (keyData & Keys.KeyCode)
        {
            case Keys.Left:
            case Keys.Right:
            case Keys.Up:
            case Keys.Down:
            case Keys.Home:
            case Keys.End:
            case Keys.PageUp:
            case Keys.PageDown:
                return true;
        }
        return base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Handlers of the KeyDown event run first; a key they mark as handled is left alone.
        base.OnKeyDown(e);
        if (e.Handled)
        {
            return;
        }
        // For movement keys, Shift extends the selection instead of moving it.
        bool extend = e.Shift;
        Position caret = _Selection.Upto;
        Position target = null;
        switch (e.KeyCode)
        {
            case Keys.Left:
                // Ctrl moves by word, across rows.
                target = StepPosition(caret, -1, e.Control, false);
                break;
            case Keys.Right:
                target = StepPosition(caret, 1, e.Control, false);
                break;
            case Keys.Up:
                target = LinePosition(caret, -1);
                break;
            case Keys.Down:
                target = LinePosition(caret, 1);
                break;
            case Keys.Home:
                target = e.Control ? FirstPosition() : LineEdge(caret, false);
                break;
            case Keys.End:
                target = e.Control ? LastPosition() : LineEdge(caret, true);
                break;
            case Keys.PageUp:
                target = LinePosition(caret, -PageLines());
                break;
            case Keys.PageDown:
                target = LinePosition(caret, PageLines());
                break;
            case Keys.Back:
                DeleteCharacter(true);
                e.Handled = true;
                return;
            case Keys.Delete:
                // Shift+Delete cuts and Delete deletes forward; below, Ctrl+Insert copies,
                // Shift+Insert pastes, and Insert alone toggles overwrite mode.
                if (e.Shift)
                {
                    Cut();
                }
                else
                {
                    DeleteCharacter(false);
                }
                e.Handled = true;
                return;
            case Keys.Insert:
                if (e.Control)
                {
                    Copy();
                }
                else if (e.Shift)
                {
                    Paste();
                }
                else
                {
                    IsOverwriteModeEnabled = !IsOverwriteModeEnabled;
                }
                e.Handled = true;
                return;
            case Keys.C:
            case Keys.X:
            case Keys.V:
            case Keys.A:
            case Keys.Z:
            case Keys.Y:
                // Alt is excluded, so Ctrl+Alt combinations (AltGr on Windows) still reach
                // OnKeyPress as typed characters. SuppressKeyPress keeps the shortcut's letter
                // from also being typed.
                if (e.Control && !e.Alt)
                {
                    RunShortcut(e.KeyCode);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                return;
            default:
                return;
        }
        // A movement key counts as handled even when there is nowhere to move.
        e.Handled = true;
        if (target != null)
        {
            _Selection.MoveTo(target, extend);
            ScrollCaretIntoView();
        }
    }

    private void RunShortcut(Keys key)
    {
        switch (key)
        {
            case Keys.C:
                Copy();
                break;
            case Keys.X:
                Cut();
                break;
            case Keys.V:
                Paste();
                break;
            case Keys.A:
                SelectAll();
                break;
            case Keys.Z:
                Undo();
                break;
            case Keys.Y:
                Redo();
                break;
        }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Control characters such as backspace are not typed here; Backspace is handled in
        // OnKeyDown.
        if (e.Handled || char.IsControl(e.KeyChar))
        {
            return;
        }
        TypeText(e.KeyChar.ToString());
        e.Handled = true;
    }

    #endregion

    #region Mouse

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Takes focus so that the keys that follow come to this control.
        Focus();
        ICustomColumn column;
        Rectangle columnBounds;
        // Custom columns take a click with any button before content hit testing.
        if (ColumnAt(e.X, out column, out columnBounds))
        {
            ColumnMouseDown(column, columnBounds, e);
            return;
        }
        if (e.Button != MouseButtons.Left)
        {
            return;
        }
        Position position = HitTest(e.Location);
        if (position == null)
        {
            return;
        }
        // Shift+click extends the selection from its anchor instead of moving the caret.
        _Selection.MoveTo(position, (ModifierKeys & Keys.Shift) == Keys.Shift);
        _MouseSelecting = true;
    }

    private void ColumnMouseDown(ICustomColumn column, Rectangle columnBounds, MouseEventArgs e)
    {
        IInteractiveCustomColumn interactive = column as IInteractiveCustomColumn;
        // The row is found by hit testing at the content's left edge at the click's height, so the
        // click's x inside the column does not matter.
        Position position = HitTest(new Point(ContentLeft, e.Y));
        IRowInfo row = FindRow(position);
        RowLayout layout = LayoutOf(row);
        if (interactive == null || layout == null)
        {
            return;
        }
        // The cell has the column's x and width and the row's top and height, moved by the scroll
        // offset into control coordinates.
        Rectangle cell = new Rectangle(columnBounds.X, layout.Top - ScrollOffset, columnBounds.Width, layout.Height);
        // Only the mouse events the column asks for in its flags are passed to it.
        if (e.Button == MouseButtons.Left && (interactive.EventFlags & InteractiveEventFlags.MouseDown) != 0)
        {
            interactive.OnCellMouseDown(row, cell, e);
        }
        else if (e.Button == MouseButtons.Right && (interactive.EventFlags & InteractiveEventFlags.MouseRightDown) != 0)
        {
            interactive.OnCellMouseRightDown(row, cell, e);
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        Position position = HitTest(e.Location);
        if (_MouseSelecting && (e.Button & MouseButtons.Left) != 0 && position != null)
        {
            _Selection.MoveTo(position, true);
        }
        // The tool tip is updated on every move, whether or not a selection is being dragged.
        ShowToolTip(position);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _MouseSelecting = false;
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        Position position = HitTest(e.Location);
        ITextNode text = position == null ? null : position.Node as ITextNode;
        if (text == null)
        {
            return;
        }
        // Selects the run of letters and digits around the clicked offset. In "foo bar", offset 5
        // gives 4 to 7, which is "bar". Offset 3, on the space, extends only backwards and gives
        // "foo".
        string content = text.Text.Properties.Text;
        int start = (int)position.TextOffset;
        int end = start;
        while (start > 0 && char.IsLetterOrDigit(content[start - 1]))
        {
            start--;
        }
        while (end < content.Length && char.IsLetterOrDigit(content[end]))
        {
            end++;
        }
        if (end > start)
        {
            // The start is a plain text position, while the end is made by the document's
            // PositionInText helper from the text node and offset.
            _Selection.SetRange(new Position(text, start), AbstractFrameworkDocument.PositionInText(text, end));
        }
    }

    /// <summary>
    /// Shows what the tool tip delegate says of the content node under the mouse.
    /// </summary>
    private void ShowToolTip(Position position)
    {
        Func<IAbstractContentNode, string> content = _ToolTipContentDelegate;
        IAbstractContentNode node = position == null ? null : position.Node;
        // When there is no delegate, tool tips are hidden, or the node is the one last shown,
        // nothing changes, so moving within one node does not reset the tool tip.
        if (content == null || _ToolTipsHidden || node == _ToolTipNode)
        {
            return;
        }
        _ToolTipNode = node;
        // Leaving content gives a null text, which SetToolTip shows as no tool tip.
        string text = node == null ? null : content(node);
        _ToolTip.SetToolTip(this, text);
    }

    #endregion
}
