/*
 * Moves the iterator's position by one caret unit: a character, word start, line, page, line or
 * segment edge, or the document's start or end. The edit control works out each target position.
 * Move only changes CurrentPosition when the control returns a position other than the current
 * one, and it throws ArgumentException for a move kind it does not handle.
 */
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Moving the iterator as the caret moves in its edit control.
/// </summary>
partial class TextIterator
{
    /// <summary>
    /// Moves by the given unit; false, and no move, when there is nowhere to go that way.
    /// </summary>
    public override bool Move(Move typeOfMove)
    {
        AbstractFrameworkEditControl control = GetControl();
        Position current = CurrentPosition;
        // With no control or no current position there is nothing to step from, so the call
        // reports no move.
        if (control == null || current == null)
        {
            return false;
        }
        Position target;
        switch (typeOfMove)
        {
            case Garletor.DesktopEditor.EditorApi.Move.NextCharacter:
                // Character and word moves differ only in the third argument, and the sign of the
                // second gives the direction.
                target = control.StepPosition(current, 1, false, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.PrecedingCharacter:
                target = control.StepPosition(current, -1, false, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.NextWordStart:
                target = control.StepPosition(current, 1, true, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.PrecedingWordStart:
                target = control.StepPosition(current, -1, true, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.StartOfDocument:
                target = control.FirstPosition();
                break;
            case Garletor.DesktopEditor.EditorApi.Move.EndOfDocument:
                target = control.LastPosition();
                break;
            case Garletor.DesktopEditor.EditorApi.Move.StartOfLine:
                // The flag picks the line's end when true and its start when false; RowEdge below
                // uses the same convention for segments.
                target = control.LineEdge(current, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.EndOfLine:
                target = control.LineEdge(current, true);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.LineUp:
                target = control.LinePosition(current, -1);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.LineDown:
                target = control.LinePosition(current, 1);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.PageUp:
                // Page moves reuse the line move with the control's page line count, negated for
                // up: with 20 lines per page, PageUp asks for the position 20 lines above.
                target = control.LinePosition(current, -control.PageLines());
                break;
            case Garletor.DesktopEditor.EditorApi.Move.PageDown:
                target = control.LinePosition(current, control.PageLines());
                break;
            case Garletor.DesktopEditor.EditorApi.Move.StartOfSegment:
                target = control.RowEdge(current, false);
                break;
            case Garletor.DesktopEditor.EditorApi.Move.EndOfSegment:
                target = control.RowEdge(current, true);
                break;
            default:
                throw new System.ArgumentException(Garletor.DesktopEditor.Control.Support.ResourceManagerAccess.GetString("TextIterator_InvalidValueError"), "typeOfMove");
        }
        // A null target, or one equal to the current position, counts as no move, so the position
        // stays as it was and the caller sees false.
        if (target == null || target.Equals(current))
        {
            return false;
        }
        CurrentPosition = target;
        return true;
    }
}
