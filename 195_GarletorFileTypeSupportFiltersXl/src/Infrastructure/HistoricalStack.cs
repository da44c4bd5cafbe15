/*
 * A thin wrapper over Stack<T> whose Pop and Current return default(T) on an empty stack instead
 * of throwing. For reference types, that means they return null.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    internal class HistoricalStack<T>
    {
        private readonly Stack<T> _stack = new Stack<T>();

        public void Push(T containerType)
        {
            _stack.Push(containerType);
        }

        public T Pop()
        {
            // An empty stack returns default rather than throwing InvalidOperationException.
            return _stack.Count > 0 ? _stack.Pop() : default;
        }

        public bool Contains(T containerType)
        {
            return _stack.Contains(containerType);
        }

        public T Current
        {
            get { return _stack.Count > 0 ? _stack.Peek() : default; }
        }

        public int Count
        {
            get { return _stack.Count; }
        }

        internal void Clear()
        {
            _stack.Clear();
        }
    }
}
