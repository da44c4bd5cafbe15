using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// The definitions of one kind in a file skeleton.
    /// </summary>
    public class SkeletonCollection<T> : Collection<T>
    {
        public SkeletonCollection()
        {
        }

        /// <summary>
        /// Holds the given items; null gives an empty collection.
        /// </summary>
        public SkeletonCollection(IEnumerable<T> items) : base(items == null ? new List<T>() : items.ToList())
        {
        }
    }
}
