using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// The related entities of an entity; <see cref="IsLoaded"/> tells whether they were read from the
    /// server, so that an empty, unloaded collection is not taken for an empty one.
    /// </summary>
    public class ItemCollection<T> : List<T> where T : Item
    {
        public ItemCollection()
        {
        }

        public ItemCollection(IEnumerable<T> items) : base(items)
        {
        }

        public bool IsLoaded { get; set; }
    }
}
