namespace Garletor.Core.PluginFramework.Util
{
    /// <summary>
    /// An item that <see cref="TopologicalSort{T}"/> places by the ids of the items it goes
    /// before or after.
    /// </summary>
    public interface ITopologicalSortable
    {
        /// <summary>
        /// Gets the id other items refer to.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the id of the item this one goes right before, or null.
        /// </summary>
        string InsertBefore { get; }

        /// <summary>
        /// Gets the id of the item this one goes right after, or null.
        /// </summary>
        string InsertAfter { get; }

        /// <summary>
        /// Gets the priority among items placed at the same anchor: lower goes first.
        /// </summary>
        int Priority { get; }
    }
}
