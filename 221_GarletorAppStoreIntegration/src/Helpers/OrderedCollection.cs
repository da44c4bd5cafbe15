using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.AppStoreIntegration.Helpers
{
    /// <summary>
    /// A collection that keeps its items in the order they were given, e.g. a plugin's versions
    /// after they were sorted newest first.
    /// </summary>
    public class OrderedCollection<T> : Collection<T>
    {
        public OrderedCollection(IEnumerable<T> items)
            : base(items.ToList())
        {
        }
    }
}
