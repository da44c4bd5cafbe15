/*
 * Exposes the tab collection of an Infragistics Ribbon through INativeCommandBarItemCollection, so
 * that IgRibbonTab.Create can insert and look up tabs like list items. Each value passed in is
 * cast to RibbonTab. Lookups use the tab's Key rather than the instance, and NativeCommandBar
 * returns the Ribbon that IgRibbonTab casts back.
 */
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgRibbonTabItemCollection : INativeCommandBarItemCollection
    {
        private readonly Ribbon _ribbon;
        private readonly RibbonTabCollection _tabs;

        public IgRibbonTabItemCollection(Ribbon ribbon)
        {
            _ribbon = ribbon;
            _tabs = ribbon.Tabs;
        }

        #region IList Members

        public int Add(object value)
        {
            var tab = (RibbonTab)value;
            _tabs.Add(tab);
            // The new tab is appended, so its index is the last position. With 2 tabs already
            // present, this returns 2.
            return _tabs.Count - 1;
        }

        public void Clear()
        {
            _tabs.Clear();
        }

        public bool Contains(object value)
        {
            var tab = (RibbonTab)value;
            // Matching is by Key, so a different RibbonTab instance with the same key counts as
            // contained.
            return _tabs.IndexOf(tab.Key) != -1;
        }

        public int IndexOf(object value)
        {
            var tab = (RibbonTab)value;
            return _tabs.IndexOf(tab.Key);
        }

        public void Insert(int index, object value)
        {
            var tab = (RibbonTab)value;
            _tabs.Insert(index, tab);
        }

        public bool IsFixedSize { get { return false; } }

        public bool IsReadOnly { get { return false; } }

        public void Remove(object value)
        {
            var tab = (RibbonTab)value;
            _tabs.Remove(tab);
        }

        public void RemoveAt(int index)
        {
            _tabs.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                return _tabs[index];
            }
            set
            {
                // We do not support this
                throw new System.InvalidOperationException();
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(System.Array array, int index)
        {
            _tabs.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return _tabs.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _tabs.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _tabs.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Try the inner collection
            return ((IEnumerable)_tabs).GetEnumerator();
        }

        #endregion

        public object NativeCommandBar
        {
            get
            {
                return _ribbon;
            }
        }

        internal RibbonTabCollection Tabs
        {
            get { return _tabs; }
        }
    }
}
