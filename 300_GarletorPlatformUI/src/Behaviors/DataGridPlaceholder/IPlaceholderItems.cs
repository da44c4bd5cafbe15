using System.Collections.Specialized;

namespace Garletor.Platform.UI.Behaviors.DataGridPlaceholder
{
    public interface IPlaceholderItems
    {
        /// <summary>
        /// Exposes the items as a collection that raises change notifications, which lets a grid
        /// follow added or removed placeholder rows.
        /// </summary>
        INotifyCollectionChanged ItemsWithPlaceholder { get; }
    }
}
