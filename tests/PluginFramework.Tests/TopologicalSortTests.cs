/*
 * Checks how TopologicalSort orders items that name an anchor to follow or to precede. An item
 * lands next to its anchor, while items whose anchor is absent or whose anchors form a cycle keep
 * their listed order. Every item has the same priority, so priority cannot change the outcome.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework.Util;
using Xunit;

namespace Garletor.Core.PluginFramework.Tests
{
    public class TopologicalSortTests
    {
        /// <summary>
        /// Minimal sortable item: it has an id, at most one anchor per direction, and a fixed
        /// priority of zero.
        /// </summary>
        private class Item : ITopologicalSortable
        {
            public Item(string id, string insertAfter = null, string insertBefore = null)
            {
                Id = id;
                InsertAfter = insertAfter;
                InsertBefore = insertBefore;
            }

            public string Id { get; }
            public string InsertBefore { get; }
            public string InsertAfter { get; }
            public int Priority => 0;
        }

        [Fact]
        public void Sort_PlacesItemsNextToTheirAnchorsAndKeepsTheOthersInOrder()
        {
            var items = new List<Item>
            {
                new Item("late", insertAfter: "first"),
                new Item("first"),
                new Item("second"),
                new Item("early", insertBefore: "first"),
                new Item("orphan", insertAfter: "missing"),
                new Item("cycle1", insertAfter: "cycle2"),
                new Item("cycle2", insertAfter: "cycle1"),
            };

            // Sorts the list in place; the assertion reads the same list afterwards.
            TopologicalSort<Item>.Sort(items);

            // Traced: "early" goes before "first" and "late" right after it, followed by "second".
            // "orphan" points at an id that is not in the list, and cycle1 and cycle2 point at
            // each other, so these three keep their original order at the end.
            Assert.Equal(new[] { "early", "first", "late", "second", "orphan", "cycle1", "cycle2" }, items.Select(i => i.Id));
        }
    }
}
