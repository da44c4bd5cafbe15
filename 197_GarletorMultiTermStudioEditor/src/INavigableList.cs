/*
 * Contract for a list with a current position that can step, peek and clear items before or after
 * that position, and that reports its count and current item.
 */
#region Usings directives


#endregion

namespace Garletor.MultiTerm.Studio.Editor
{
    interface INavigableList<T>
    {
        void Add(T item);
        T Next();
        T Previous();
        T PeekPrevious();
        T PeekNext();
        bool ClearNext();
        bool ClearPrevious();
        void Clear();
        int Count { get; }
        T Current { get; }
    }
}
