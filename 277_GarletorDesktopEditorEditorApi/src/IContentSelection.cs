/*
 * Declares a selection in an edit control as two Positions, From and Upto. It also exposes the
 * rows at each end, an IsReversed flag, and the file containers at the active and non-active ends.
 * Its methods test whether a position is inside the selection, collapse it to either end, reverse
 * or normalize it, and scroll it into view. They also move it by a direction, to a position or
 * onto a content range. The extendSelection flag is passed to both direction and position moves.
 */
namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Selection represents a range o document content. 
    /// Should only be used when the content exists/is displayed in a control.
    /// </summary>
    public interface IContentSelection
    {
        #region Properties

        IEditControl Control
        {
            get;
        }

        bool IsEmpty
        {
            get;
        }

        Position From
        {
            get;
            set;
        }

        IRowInfo FromRow
        {
            get;
        }

        IRowInfo UptoRow
        {
            get;
        }

        bool IsReversed
        {
            get;
        }

        Position Upto
        {
            get;
            set;
        }

        bool IsValid
        {
            get;
        }

        IFileContainerNode FileAtActiveEnd
        {
            get;
        }

        IFileContainerNode FileAtNonactiveEnd
        {
            get;
        }
        #endregion

        #region Methods

        bool Contains(Position position);

        void ScrollIntoView();

        void CollapseToFrom();

        void CollapseToUpto();

        void Reverse();

        void Normalize();

        bool Move(Move direction, bool extendSelection);

        bool MoveTo(Position destination, bool extendSelection);

        bool MoveTo(ContentRange range);

        #endregion
    }
}
