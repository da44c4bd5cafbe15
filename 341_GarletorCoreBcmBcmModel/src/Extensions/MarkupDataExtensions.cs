using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.Extensions
{
    /// <summary>
    /// Inserting into markup containers.
    /// </summary>
    public static class MarkupDataExtensions
    {
        /// <summary>
        /// Inserts the item at the index.
        /// </summary>
        public static void InsertAt(this MarkupDataContainer container, int index, MarkupData item)
        {
            container.Insert(index, item);
        }

        /// <summary>
        /// Inserts the items in order, the first at <paramref name="index"/>.
        /// </summary>
        public static void InsertRange(this MarkupDataContainer container, int index, IEnumerable<MarkupData> items)
        {
            foreach (var item in items.ToList())
            {
                container.Insert(index++, item);
            }
        }
    }
}
