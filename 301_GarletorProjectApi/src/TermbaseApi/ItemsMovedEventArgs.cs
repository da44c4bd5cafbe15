using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args for the ItemCollection Moved event.
    /// </summary>
    /// <typeparam name="T">The type of item.</typeparam>
    public class ItemsMovedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The list is held by reference and not copied, so changes the caller makes later are
        /// visible through Items.
        /// </summary>
        private readonly IList<T> _items;

        /// <summary>
        /// Constructs an instance of the ItemsMovedEventArgs class.
        /// </summary>
        /// <param name="items">The item moved to.</param>
        public ItemsMovedEventArgs(IList<T> items)
        {
            _items = items;
        }

        /// <summary>
        /// Gets the items in the list.
        /// </summary>
        public IList<T> Items
        {
            get { return _items; }
        }
    }
}
