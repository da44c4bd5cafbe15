/*
 * Base class for iterators that step through the text of an edit control. It holds the edit
 * control and the current Position. Subclasses supply CurrentCharacter, Move and Clone. The copy
 * constructor gives the copy its own Position from Position.Clone, so moving the copy does not
 * move the original.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public abstract class AbstractTextIterator : ITextIterator, ICloneable
    {
        private Position _CurrentPosition;
        private readonly IEditControl _EditControl;

        protected AbstractTextIterator(IEditControl editControl, Position startPosition)
        {
            _EditControl = editControl;
            _CurrentPosition = startPosition;
        }

        protected AbstractTextIterator(AbstractTextIterator other)
        {
            _EditControl = other._EditControl;
            // A null position stays null in the copy.
            if (other._CurrentPosition != null)
            {
                _CurrentPosition = (Position)other._CurrentPosition.Clone();
            }
        }

        #region ITextIterator Members

        public abstract Nullable<char> CurrentCharacter { get; }

        public abstract bool Move(Move typeOfMove);

        public virtual Position CurrentPosition
        {
            get { return _CurrentPosition; }
            set { _CurrentPosition = value; }
        }

        public virtual IEditControl EditControl
        {
            get { return _EditControl; }
        }

        public virtual bool IsWordStart
        {
            get
            {
                // Without an edit control there is nothing to ask, so no position counts as a word
                // start.
                if (_EditControl == null)
                {
                    return false;
                }
                return _EditControl.IsWordStart(_CurrentPosition);
            }
        }

        #endregion

        #region ICloneable Members

        public abstract object Clone();

        #endregion
    }
}
