/*
 * Adapts a RibbonTab's group collection to INativeCommandBarItemCollection, so
 * IgRibbonGroup.Create can place RibbonGroup objects in a tab through the platform interface.
 * Every value passed in is cast to RibbonGroup, so any other type throws InvalidCastException.
 * Lookups match groups by Key rather than by reference. NativeCommandBar returns the tab, which
 * Create casts back to RibbonTab.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    internal class IgRibbonGroupItemCollection : INativeCommandBarItemCollection
    {
        private readonly RibbonTab _tab;

        internal RibbonGroupCollection Groups { get; }

        public IgRibbonGroupItemCollection(RibbonTab tab)
        {
            _tab = tab;
            Groups = tab.Groups;
        }

        public int Add(object value)
        {
            var group = (RibbonGroup)value;
            Groups.Add(group);
            // Returns the position of the appended group, which is last.
            return Groups.Count - 1;
        }

        public void Clear()
        {
            Groups.Clear();
        }

        public bool Contains(object value)
        {
            var group = (RibbonGroup)value;
            // Matches by key, so a different group object with the same Key counts as contained.
            return Groups.IndexOf(group.Key) != -1;
        }

        public int IndexOf(object value)
        {
            var group = (RibbonGroup)value;
            return Groups.IndexOf(group.Key);
        }

        public void Insert(int index, object value)
        {
            var group = (RibbonGroup)value;
            Groups.Insert(index, group);
        }

        public bool IsFixedSize => false;

        public bool IsReadOnly => false;

        public void Remove(object value)
        {
            var group = (RibbonGroup)value;
            Groups.Remove(group);
        }

        public void RemoveAt(int index)
        {
            Groups.RemoveAt(index);
        }

        public object this[int index]
        {
            get { return Groups[index]; }
            // Replacing a group by index is not supported; use Remove followed by Insert instead.
            set { throw new InvalidOperationException(); }
        }

        public void CopyTo(Array array, int index)
        {
            Groups.CopyTo(array, index);
        }

        public int Count => Groups.Count;

        public bool IsSynchronized => Groups.IsSynchronized;

        public object SyncRoot => Groups.SyncRoot;

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Groups.GetEnumerator();
        }

        public object NativeCommandBar => _tab;
    }
}
