/*
 * Merges another connection list into this one, placing its last connection by ascending
 * SourceOrder, parsed as Int16 with invariant culture.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Connection list data container.
    /// </summary>
    internal class ConnectionList : AbstractItemList
    {
        /// <summary>
        /// Merge a container item to the list.
        /// </summary>
        /// <param name="resource">The ConnectionList container to merge</param>
        public override void Merge(IVisitable resource)
        {
            var connectionList = resource as ConnectionList;
            if (connectionList == null)
            {
                return;
            }
            // Only the incoming list's last item is taken; an empty incoming list makes this index
            // -1.
            var connection = (AbstractResource) connectionList.Items[connectionList.Items.Count - 1];
            var order =
                Convert.ToInt16(connection.GetAttributeValueByName("SourceOrder"), CultureInfo.InvariantCulture);
            for (int i = 0; i < Items.Count; i++)
            {
                var below = (AbstractResource) Items[i];
                var currentOrder =
                    Convert.ToInt16(below.GetAttributeValueByName("SourceOrder"), CultureInfo.InvariantCulture);
                // Equal orders are skipped, so ties go after existing items: with orders 1, 3, 3,
                // 5 and a new 3, it is inserted before 5.
                if(order >= currentOrder)
                {
                    continue;
                }
                Items.Insert(i, connection);
                return;
            }
            // Reached when no existing order is larger, including when this list is empty.
            Items.Add(connection);
        }
    }
}
