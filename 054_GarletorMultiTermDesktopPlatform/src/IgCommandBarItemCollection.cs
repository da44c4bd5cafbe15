/*
 * Adapts an Infragistics ToolsCollection to the non-generic list contract of
 * INativeCommandBarItemCollection. Add, Insert, Contains and IndexOf cast the value to ToolBase
 * and work through its Key. Remove, RemoveAt, CopyTo, the indexer getter and enumeration pass
 * straight through to the wrapped collection. The owning toolbars manager is exposed both untyped
 * and typed.
 */
using System;
using System.Collections;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarItemCollection : INativeCommandBarItemCollection
    {
        private readonly ToolsCollection _tools;

        public IgCommandBarItemCollection(ToolsCollection tools)
        {
            _tools = tools;
        }

        public int Add(Object value)
        {
            var tool = (ToolBase)value;

            // Only the key is passed, so the entry is resolved by key;
            // IgCommandBarPopupControlContainer.Create registers its tool with the manager's Tools
            // before calling Add or Insert here.
            _tools.AddTool(tool.Key);
            // Reports the appended position as the last index, e.g. 4 after the count grows from 4
            // to 5.
            return _tools.Count - 1;
        }

        public void Clear()
        {
            _tools.Clear();
        }

        public bool Contains(Object value)
        {
            var tool = (ToolBase)value;
            return _tools.IndexOf(tool.Key) != -1;
        }

        public int IndexOf(Object value)
        {
            var tool = (ToolBase)value;
            return _tools.IndexOf(tool.Key);
        }

        public void Insert(Int32 index, Object value)
        {
            var tool = (ToolBase)value;
            _tools.InsertTool(index, tool.Key);
        }

        public Boolean IsFixedSize
        {
            get { return false; }
        }

        public Boolean IsReadOnly
        {
            get { return false; }
        }

        public void Remove(Object value)
        {
            var tool = (ToolBase)value;
            _tools.Remove(tool);
        }

        public void RemoveAt(Int32 index)
        {
            _tools.RemoveAt(index);
        }

        public Object this[Int32 index]
        {
            get { return _tools[index]; }
            // Replacement by index is not supported and the setter always throws, so use RemoveAt
            // followed by Insert.
            set { throw new InvalidOperationException(); }
        }

        public void CopyTo(Array array, Int32 index)
        {
            _tools.CopyTo(array, index);
        }

        public int Count
        {
            get { return _tools.Count; }
        }

        public Boolean IsSynchronized
        {
            get { return _tools.IsSynchronized; }
        }

        public Object SyncRoot
        {
            get { return _tools.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return _tools.GetEnumerator();
        }

        /// <summary>
        /// Returns the manager rather than a toolbar; IgCommandBarPopupControlContainer.Create
        /// casts this value to UltraToolbarsManager.
        /// </summary>
        public object NativeCommandBar
        {
            get { return _tools.ToolbarsManager; }
        }

        internal ToolsCollection Tools
        {
            get { return _tools; }
        }

        internal UltraToolbarsManager Manager
        {
            get { return _tools.ToolbarsManager; }
        }
    }
}
