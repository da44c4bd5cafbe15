/*
 * Presents the ribbon's tab collection through the native command bar item collection interface,
 * so that command bar code can add, insert and find tabs without handling Infragistics types.
 * Every object argument is cast to RibbonTab, so any other type throws an InvalidCastException.
 * Contains and IndexOf look a tab up by its key rather than by reference. NativeCommandBar hands
 * out the ribbon itself, which IgRibbonTab.Create casts back to Ribbon.
 */
using Infragistics.Win.UltraWinToolbars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Wraps the Infragistics RibbonTab collection as an ICommandBarItemCollection
    /// </summary>
    internal class IgRibbonTabItemCollection : INativeCommandBarItemCollection
    {
        private readonly Ribbon _ribbon;

        /// <summary>
        /// Constructs the ribbon tab item collection
        /// </summary>
        /// <param name="ribbon">The ribbon that owns the collection</param>
        public IgRibbonTabItemCollection(Ribbon ribbon)
        {
            _ribbon = ribbon;
            // The tab collection is captured once here and is the one used by every member below.
            Tabs = ribbon.Tabs;
        }

        public int Add(object value)
        {
            var abstractItem = (RibbonTab)value;
            Tabs.Add(abstractItem);
            // Add appends, so the new tab's position is the last index.
            return Tabs.Count - 1;
        }

        public void Clear()
        {
            Tabs.Clear();
        }

        public bool Contains(object value)
        {
            var abstractItem = (RibbonTab)value;
            // Matches by key, so a different tab object with the same key counts as already
            // present.
            return Tabs.IndexOf(abstractItem.Key) != -1;
        }

        public int IndexOf(object value)
        {
            var abstractItem = (RibbonTab)value;
            return Tabs.IndexOf(abstractItem.Key);
        }

        public void Insert(int index, object value)
        {
            var abstractItem = (RibbonTab)value;
            Tabs.Insert(index, abstractItem);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            var abstractItem = (RibbonTab)value;
            Tabs.Remove(abstractItem);
        }

        public void RemoveAt(int index)
        {
            Tabs.RemoveAt(index);
        }

        public object this[int index]
        {
            get { return Tabs[index]; }
            // Items can only be changed through Add, Insert and Remove; setting by index always
            // throws.
            set { throw new System.InvalidOperationException(); }
        }

        public void CopyTo(System.Array array, int index)
        {
            Tabs.CopyTo(array, index);
        }

        public int Count
        {
            get { return Tabs.Count; }
        }

        public bool IsSynchronized
        {
            get { return Tabs.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return Tabs.SyncRoot; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Tabs.GetEnumerator();
        }

        public object NativeCommandBar
        {
            get { return _ribbon; }
        }

        internal RibbonTabCollection Tabs { get; }
    }
}
