/*
 * Keeps the selection as two positions, From and Upto, and routes every change to them through
 * SetRange, which replaces both ends and then notifies the control when there is one. Move turns a
 * key direction into a target that the control computes from Upto, and passes it to MoveTo. The
 * MoveTo overloads return false for a null or invalid target and leave the ends untouched. IsEmpty
 * and IsReversed read the two ends, and the row properties ask the control for the row each end
 * lies in.
 */
using EditorApi_Move = Garletor.DesktopEditor.EditorApi.Move;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// The selection's two ends: From stays where the selection started, Upto is where the caret is. Every change is
/// reported by the control's SelectionChanged.
/// </summary>
internal partial class FrameworkSelection
{
    private Position _From = new Position();
    private Position _Upto = new Position();

    public virtual Position From
    {
        get { return _From; }
        set { SetRange(value, _Upto); }
    }

    public virtual Position Upto
    {
        get { return _Upto; }
        set { SetRange(_From, value); }
    }

    public virtual bool IsEmpty
    {
        // An invalid selection counts as empty even when its two ends differ.
        get { return !IsValid || _From.Equals(_Upto); }
    }

    public virtual bool IsReversed
    {
        // Upto before From means the caret sits at the start of the selected span, as after
        // selecting backwards; an invalid selection is never reversed.
        get { return IsValid && _Upto.IsBefore(_From); }
    }

    public virtual IRowInfo FromRow
    {
        // Null while the selection has no control to ask.
        get { return _Control == null ? null : _Control.FindRow(_From); }
    }

    public virtual IRowInfo UptoRow
    {
        get { return _Control == null ? null : _Control.FindRow(_Upto); }
    }

    public virtual void ScrollIntoView()
    {
        _Control.ScrollCaretIntoView();
    }

    public virtual void CollapseToFrom()
    {
        SetRange(_From, _From);
    }

    public virtual void CollapseToUpto()
    {
        SetRange(_Upto, _Upto);
    }

    public virtual void Reverse()
    {
        // Swaps the ends, so the caret jumps to where the selection started while the same span
        // stays selected.
        SetRange(_Upto, _From);
    }

    /// <summary>
    /// Moves the caret as the keys do; extendSelection keeps From where it is. False when the caret cannot go
    /// that way.
    /// </summary>
    public virtual bool Move(Move direction, bool extendSelection)
    {
        Position target;
        // Every direction is measured from Upto, the caret, never from From; the third argument of
        // StepPosition is true only for the word moves.
        switch (direction)
        {
            case EditorApi_Move.NextCharacter:
                target = _Control.StepPosition(_Upto, 1, false, false);
                break;
            case EditorApi_Move.PrecedingCharacter:
                target = _Control.StepPosition(_Upto, -1, false, false);
                break;
            case EditorApi_Move.NextWordStart:
                target = _Control.StepPosition(_Upto, 1, true, false);
                break;
            case EditorApi_Move.PrecedingWordStart:
                target = _Control.StepPosition(_Upto, -1, true, false);
                break;
            case EditorApi_Move.StartOfDocument:
                target = _Control.FirstPosition();
                break;
            case EditorApi_Move.EndOfDocument:
                target = _Control.LastPosition();
                break;
            case EditorApi_Move.StartOfLine:
                target = _Control.LineEdge(_Upto, false);
                break;
            case EditorApi_Move.EndOfLine:
                target = _Control.LineEdge(_Upto, true);
                break;
            case EditorApi_Move.LineUp:
                target = _Control.LinePosition(_Upto, -1);
                break;
            case EditorApi_Move.LineDown:
                target = _Control.LinePosition(_Upto, 1);
                break;
            case EditorApi_Move.PageUp:
                // A page moves as many lines as the control reports for one page, negated to go
                // up.
                target = _Control.LinePosition(_Upto, -_Control.PageLines());
                break;
            case EditorApi_Move.PageDown:
                target = _Control.LinePosition(_Upto, _Control.PageLines());
                break;
            case EditorApi_Move.StartOfSegment:
                target = _Control.RowEdge(_Upto, false);
                break;
            case EditorApi_Move.EndOfSegment:
                target = _Control.RowEdge(_Upto, true);
                break;
            default:
                throw new System.ArgumentException(ResourceManagerAccess.GetString("FrameworkSelection_InvalidDirectionError"), "direction");
        }
        // A null target means the control found no place to go that way, so the selection stays as
        // it is.
        if (target == null)
        {
            return false;
        }
        return MoveTo(target, extendSelection);
    }

    public virtual bool MoveTo(Position destination, bool extendSelection)
    {
        if (destination == null || !destination.IsValid)
        {
            return false;
        }
        // Extending keeps From and moves only Upto, otherwise both ends land on the destination;
        // with From at 3, Upto at 5 and destination 8, this gives 3..8 when extending and 8..8
        // when not.
        SetRange(extendSelection ? _From : destination, destination);
        return true;
    }

    public virtual bool MoveTo(ContentRange range)
    {
        if (range == null || !range.IsValid)
        {
            return false;
        }
        // Both ends are replaced in one SetRange call, so the control is notified once.
        SetRange(range.From, range.Upto);
        return true;
    }

    /// <summary>
    /// Sets both ends and reports the change.
    /// </summary>
    internal void SetRange(Position from, Position upto)
    {
        // A null end becomes a default Position, and both ends are assigned before the
        // notification so a SelectionChanged handler sees the new pair rather than one updated
        // end.
        _From = from == null ? new Position() : new Position(from);
        _Upto = upto == null ? new Position() : new Position(upto);
        if (_Control != null)
        {
            _Control.OnSelectionChanged();
        }
    }
}
