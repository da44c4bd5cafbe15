namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args for the ItemCollection Removed event.
    /// </summary>
    /// <typeparam name="T">The type of item.</typeparam>
    public class ItemCollectionRemovedEventArgs<T> : ItemCollectionEventArgs<T>
    {
        /// <summary>
        /// Constructs an instance of the ItemCollectionRemovedEventArgs class.
        /// </summary>
        /// <param name="item">The item removed.</param>
        public ItemCollectionRemovedEventArgs(T item) : base(item)
        {
        }
    }
}
