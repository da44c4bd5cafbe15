namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args for the ItemCollection Added event.
    /// </summary>
    /// <typeparam name="T">The type of item.</typeparam>
    public class ItemCollectionAddedEventArgs<T> : ItemCollectionEventArgs<T>
    {
        /// <summary>
        /// Constructs an instance of the ItemCollectionAddedEventArgs class.
        /// </summary>
        /// <param name="item">The item added.</param>
        public ItemCollectionAddedEventArgs(T item) : base(item)
        {
        }
    }
}
