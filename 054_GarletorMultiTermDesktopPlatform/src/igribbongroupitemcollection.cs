/*
 * Adapts the group collection of one Infragistics RibbonTab to the INativeCommandBarItemCollection
 * list interface. Ribbon groups can then place themselves through it, and IgRibbonGroup.Create
 * reads the tab back from NativeCommandBar. Every member except the indexer setter passes through
 * to tab.Groups. Values are cast to RibbonGroup, so any other type throws.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Holds no state of its own; changes go straight to the tab's group collection.
    /// </summary>
    internal class IgRibbonGroupItemCollection : INativeCommandBarItemCollection
    {
        private readonly RibbonTab _tab;
        private readonly RibbonGroupCollection _groups;

        public IgRibbonGroupItemCollection(RibbonTab tab)
        {
            _tab = tab;
            _groups = tab.Groups;
        }

        #region IList Members

        public int Add(object value)
        {
            var group = (RibbonGroup)value;
            _groups.Add(group);
            // Returns the new group's position, assuming Add appends, so a tab with two groups
            // returns 2.
            return _groups.Count - 1;
        }

        public void Clear()
        {
            _groups.Clear();
        }

        public bool Contains(object value)
        {
            var group = (RibbonGroup)value;
            // Looks the group up by key, so a different group object with the same key counts as
            // present.
            return (_groups.IndexOf(group.Key) != -1) ? true : false;
        }

        public int IndexOf(object value)
        {
            var group = (RibbonGroup)value;
            return _groups.IndexOf(group.Key);
        }

        public void Insert(int index, object value)
        {
            var group = (RibbonGroup)value;
            _groups.Insert(index, group);
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public void Remove(object value)
        {
            var group = (RibbonGroup)value;
            _groups.Remove(group);
        }

        public void RemoveAt(int index)
        {
            _groups.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                return _groups[index];
            }
            set
            {
                // Replacing a group by index is not supported. Callers use RemoveAt followed by
                // Insert.
                throw new InvalidOperationException();
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            _groups.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return _groups.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _groups.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _groups.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _groups.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Returns the wrapped RibbonTab, which IgRibbonGroup.Create casts back.
        /// </summary>
        public object NativeCommandBar
        {
            get { return _tab; }
        }

        internal RibbonGroupCollection Groups
        {
            get
            {
                return _groups;
            }
        }
    }
}
