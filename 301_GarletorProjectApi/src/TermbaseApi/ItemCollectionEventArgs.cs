using System;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args base class. Provides the item in question.
    /// </summary>
    /// <typeparam name="T">The type of the item.</typeparam>
    public abstract class ItemCollectionEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Only derived event argument types can construct this class; the item is fixed for the
        /// life of the object.
        /// </summary>
        protected ItemCollectionEventArgs(T item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public T Item { get; private set; }
    }
}
