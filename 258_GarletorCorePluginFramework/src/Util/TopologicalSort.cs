using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.PluginFramework.Util
{
    /// <summary>
    /// Orders items by their InsertBefore/InsertAfter ids. Items whose anchor is not in the list
    /// keep their relative order; each other item is placed right after (or before) its anchor,
    /// items at the same anchor in order of priority, then of their position in the list.
    /// InsertAfter wins when both anchors are in the list. Items whose anchors are never placed
    /// (a cycle) go to the end.
    /// </summary>
    public static class TopologicalSort<T> where T : ITopologicalSortable
    {
        public static void Sort(List<T> items)
        {
            var ids = new HashSet<string>(items.Where(item => item.Id != null).Select(item => item.Id));
            var sorted = new List<T>();
            var pending = new List<T>();
            foreach (T item in items)
            {
                if (IsAnchored(item, ids))
                {
                    pending.Add(item);
                }
                else
                {
                    sorted.Add(item);
                }
            }

            pending = pending.Select((item, index) => new { item, index })
                .OrderBy(entry => entry.item.Priority).ThenBy(entry => entry.index)
                .Select(entry => entry.item).ToList();

            var placedAfter = new Dictionary<string, int>();
            bool placedOne = true;
            while (pending.Count > 0 && placedOne)
            {
                placedOne = false;
                for (int i = 0; i < pending.Count; i++)
                {
                    T item = pending[i];
                    int position = FindPosition(sorted, item, ids, placedAfter);
                    if (position < 0)
                    {
                        continue;
                    }

                    sorted.Insert(position, item);
                    pending.RemoveAt(i);
                    placedOne = true;
                    break;
                }
            }

            sorted.AddRange(pending);
            items.Clear();
            items.AddRange(sorted);
        }

        private static bool IsAnchored(T item, HashSet<string> ids)
        {
            return (item.InsertAfter != null && item.InsertAfter != item.Id && ids.Contains(item.InsertAfter))
                || (item.InsertBefore != null && item.InsertBefore != item.Id && ids.Contains(item.InsertBefore));
        }

        /// <summary>
        /// Gets where the item goes among the sorted items, or -1 while its anchor is not placed.
        /// </summary>
        private static int FindPosition(List<T> sorted, T item, HashSet<string> ids, Dictionary<string, int> placedAfter)
        {
            if (item.InsertAfter != null && ids.Contains(item.InsertAfter))
            {
                int anchor = sorted.FindIndex(other => other.Id == item.InsertAfter);
                if (anchor < 0)
                {
                    return -1;
                }

                int followers;
                placedAfter.TryGetValue(item.InsertAfter, out followers);
                placedAfter[item.InsertAfter] = followers + 1;
                return anchor + 1 + followers;
            }

            return sorted.FindIndex(other => other.Id == item.InsertBefore);
        }
    }
}
