namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args for the ItemCollection Enabled/Disabled event.
    /// </summary>
    /// <typeparam name="T">The type of item.</typeparam>
    public class ItemEnabledEventArgs<T> : ItemCollectionEventArgs<T>
    {
        /// <summary>
        /// Constructs an instance of the ItemEnabledEventArgs class.
        /// </summary>
        /// <param name="item">The item removed.</param>
        public ItemEnabledEventArgs(T item) : base(item)
        {
        }
    }
}
