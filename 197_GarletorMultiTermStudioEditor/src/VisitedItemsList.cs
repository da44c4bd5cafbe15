using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// A simple collection for tracking items in the order they were visited.
    /// This collection is intended to act somewhat like the browsers back/forward buttons.
    /// </summary>
    internal class VisitedItemsList<T> : INavigableList<T>
    {
        private readonly LinkedList<T> _InternalList = new LinkedList<T>();
        private LinkedListNode<T> _Current;

        /// <summary>
        /// Keeps track of the next item to be returned by Next() or the
        /// previous item to be returned by previous, and adds item to the beginning of the list.
        /// If the last item returned was Previous() then the new item
        /// will then be added after the last item returned, clearing subsequent items.
        /// If the item being added is the same as the current item nothing happens. This keeps
        /// from adding the same item twice when previous and next buttons are used.  If however
        /// the add is for the same item, but the item following it is different, the "branch" is
        /// cleared at the item so a different path though the list can be taken. 
        /// 
        /// This is of course only for add, other methods will do the appropriate notification. Add is only
        /// meant to set the stage for the next call to an adding method.
        /// 
        /// Example, if I have termbase1 > entry 1, termbase2 > entry 2, termbase3 > entry 3
        /// Next will start at entry 2, Prev at entry 2
        /// Then if navigating 1, 2, 3
        /// Prev will now be entry 3
        /// But if entry 4 is added
        /// 1, 2, 3, 4 is the new path, next is now nothing, but Prev is 3, and navigating would give 3, 2, 4
        /// 
        /// This way we have a linear list of visited items but also have individual navigation.
        /// </summary>
        public void Add(T item)
        {
            // Starts true so the trim after the branches also runs for the first item and for a
            // newly appended item. Only a repeat of the current item leaves the forward path in
            // place.
            bool pathChanged = true;

            //if the list is empty put it at the start, and current to the start.
            if (null == _Current)
            {
                // An empty list has no current node, so the item becomes both the first and the
                // current node.
                _Current = _InternalList.AddFirst(item);
            }
            //if current is the same as the item being added ignore it. This eliminates duplicates
            //when adding from next and prev navigation.
            else if (_Current.Value.Equals(item))
            {
                // Re-adding the current item, as happens when history navigation reopens a term,
                // keeps both the backward and the forward path.
                pathChanged = false;
            }
            //add to the end of the list (this essentially "clears" the path after the current item.
            else
            {
                // A new item goes right after the current node and becomes current. Anything that
                // was after the old current is trimmed by the loop below.
                _Current = _InternalList.AddAfter(_Current, item);
                
            }

            //clear everything after current.
            if (pathChanged)
            {
                // After this loop current is always the last node. For example, with A,B,C and
                // current B, adding D gives A,B,D, so Next returns default until something more is
                // added.
                while (_InternalList.Last != _Current)
                {
                    _InternalList.RemoveLast();
                }
            }
        }

        /// <summary>
        /// Returns the next item in the collection and advances the current pointer.
        /// Returns null if there is no next items.
        /// </summary>
        public T Next()
        {
            // A next item that equals default(T) counts as no next item, so the pointer does not
            // move. Callers cannot tell an empty forward path from a stored default value.
            if (!Equals(PeekNext(), default(T)))
            {
                _Current = _Current.Next;
                return _Current.Value;
            }
            return default(T);
        }

        /// <summary>
        /// Returns the previous item in the collection and sets it as current.
        /// </summary>
        public T Previous()
        {
            // Same rule as Next: a default previous value counts as no previous item, and current
            // stays put.
            if (!Equals(PeekPrevious(), default(T)))
            {
                _Current = _Current.Previous;
                return _Current.Value;
            }
            return default(T);
        }

        /// <summary>
        /// Returns the previous item in the collection without making it current.
        /// </summary>
        public T PeekPrevious()
        {
            // Null-safe on an empty list, so the history buttons can query it before anything has
            // been added.
            if (_Current != null && _Current.Previous != null)
            {
                return _Current.Previous.Value;
            }

            return default(T);
        }


        /// <summary>
        /// Returns the next item in the collection without advancing the curent pointer.
        /// </summary>
        public T PeekNext()
        {
            if (_Current != null && _Current.Next != null)
            {
                return _Current.Next.Value;
            }

            return default(T);
        }

        /// <summary>
        /// Only used when clearing items from the path.
        /// This does not affect which item is current.
        /// 
        /// This allows clearing the next without advancing the peek pointer.
        /// </summary>
        public bool ClearNext()
        {
            if (!Equals(PeekNext(), default(T)))
            {
                // Removes only the neighbour node. Current stays where it is, and the next call
                // sees the node after the removed one.
                _InternalList.Remove(_Current.Next);
                return true;
            }
            return false;                        
        }

        /// <summary>
        /// Only used when clearing items from the path.
        /// This does not affect which item is current.
        /// 
        /// This allows clearing the previous without advancing the peek pointer.
        /// </summary>
        public bool ClearPrevious()
        {
            if (!Equals(PeekPrevious(), default(T)))
            {
                // Removes only the node before current. A caller can loop this to drop several
                // invalid entries in a row behind current.
                _InternalList.Remove(_Current.Previous);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the list and resets the current pointer.
        /// </summary>
        public void Clear()
        {
            _InternalList.Clear();
            // A null current is the state that Add treats as empty, so the next Add starts a new
            // list.
            _Current = null;
        }

        /// <summary>
        /// Returns the number of items in the list.
        /// </summary>
        public int Count
        {
            get
            {
                return _InternalList.Count;
            }
        }

        /// <summary>
        /// Returns the Current Item
        /// </summary>
        public T Current
        {
            get
            {
                // Throws NullReferenceException when the list is empty, because there is no
                // current node. Check Count first.
                return _Current.Value;
            }
        }
    }
    /// <summary>
    /// A simple collection for keeping track of the history of terms that have been visited.
    /// </summary>
    internal class TermHistory : VisitedItemsList<MultiTerm.Client.TermAccess.Interfaces.ITermHit>
    {
        
    }
}
