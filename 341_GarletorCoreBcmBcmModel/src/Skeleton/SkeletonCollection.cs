using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Skeleton items in order, found by position or by id.
    /// </summary>
    public class SkeletonCollection<T> : Collection<T> where T : SkeletonItem
    {
        public SkeletonCollection()
        {
        }

        public SkeletonCollection(IEnumerable<T> items) : base(items == null ? new List<T>() : items.ToList())
        {
        }

        /// <summary>
        /// The item with the id, or null.
        /// </summary>
        public T this[SkeletonCollectionKey key] => this.FirstOrDefault(item => item.Id == key.Id);

        /// <summary>
        /// The item with the id, or null.
        /// </summary>
        public T GetById(int id) => this.FirstOrDefault(item => item.Id == id);

        /// <summary>
        /// The id one higher than the highest there is.
        /// </summary>
        public int NextId => Count == 0 ? 1 : this.Max(item => item.Id) + 1;

        /// <summary>
        /// The item that says the same as <paramref name="item"/>; when there is none, <paramref name="item"/> is added with a new id.
        /// </summary>
        public T GetOrAdd(T item)
        {
            var existing = this.FirstOrDefault(other => other.IsEquivalentTo(item));
            if (existing != null)
            {
                return existing;
            }
            item.Id = NextId;
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}
