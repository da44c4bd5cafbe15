/*
 * Presents a status bar's panel collection through the native command bar item collection
 * interface, and this is the collection IgStatusBar passes to each item's Create. Every object
 * argument is cast to UltraStatusPanel, so any other type throws an InvalidCastException. Contains
 * and IndexOf find panels by key, not by reference. The indexer is read-only in practice, since
 * its setter always throws. NativeCommandBar returns the owning status bar.
 */
using System;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Wraps the Infragistics UltraStatusPanel collection as an ICommandBarItemCollection
    /// </summary>
    internal class IgStatusBarItemCollection : INativeCommandBarItemCollection
    {
        private readonly UltraStatusBar _ultraStatusBar;
        /// <summary>
        /// The panel collection is captured once at construction and is the one every member works
        /// on.
        /// </summary>
        private readonly UltraStatusPanelsCollection _panels;

        /// <summary>
        /// Constructs the status bar item collection
        /// </summary>
        /// <param name="ultraStatusBar">The status bar that owns this collection</param>
        public IgStatusBarItemCollection(UltraStatusBar ultraStatusBar)
        {
            _ultraStatusBar = ultraStatusBar;
            _panels = _ultraStatusBar.Panels;
        }

        public int Add(object value)
        {
            var abstractItem = (UltraStatusPanel)value;
            _panels.Add(abstractItem);
            // Add appends, so the new panel's index is the last index.
            return _panels.Count - 1;
        }

        public void Clear()
        {
            _panels.Clear();
        }

        public bool Contains(object value)
        {
            var abstractItem = (UltraStatusPanel)value;
            // A different panel object with the same key is reported as contained.
            return _panels.IndexOf(abstractItem.Key) != -1;
        }

        public int IndexOf(object value)
        {
            var abstractItem = (UltraStatusPanel)value;
            return _panels.IndexOf(abstractItem.Key);
        }

        public void Insert(int index, object value)
        {
            var abstractItem = (UltraStatusPanel)value;
            _panels.Insert(index, abstractItem);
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
            var abstractItem = (UltraStatusPanel)value;
            _panels.Remove(abstractItem);
        }

        public void RemoveAt(int index)
        {
            _panels.RemoveAt(index);
        }

        public object this[int index]
        {
            get { return _panels[index]; }
            // Panels can only be placed through Add or Insert; setting by index always throws.
            set { throw new InvalidOperationException(); }
        }

        public void CopyTo(Array array, int index)
        {
            _panels.CopyTo(array, index);
        }

        public int Count
        {
            get { return _panels.Count; }
        }

        public bool IsSynchronized
        {
            get { return _panels.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _panels.SyncRoot; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _panels.GetEnumerator();
        }

        public object NativeCommandBar
        {
            // Gives item code the owning status bar rather than the panel collection.
            get { return _ultraStatusBar; }
        }
    }
}
