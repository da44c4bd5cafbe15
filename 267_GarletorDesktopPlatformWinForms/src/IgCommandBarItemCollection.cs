/*
 * Adapts an Infragistics tool collection to the non-generic IList and
 * INativeCommandBarItemCollection contracts so platform command bar items can be placed into an
 * Infragistics toolbar or menu. Every mutating call casts its argument to ToolBase and, except
 * Remove, passes only the tool's Key, so the wrapped collection works from keys rather than from
 * the objects passed in. Reads such as Count, indexing, enumeration and CopyTo go straight through
 * to the wrapped collection. The owning toolbars manager is exposed both as the native command bar
 * and to callers inside the assembly.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgCommandBarItemCollection : IList, 
                                                INativeCommandBarItemCollection
    {
        private readonly ToolsCollection _tools;

        public IgCommandBarItemCollection(ToolsCollection tools)
        {
            _tools = tools;
        }

        #region IList implementation
        /// <summary>
        /// Returns Count - 1 after adding, so the reported index assumes AddTool appended at the
        /// end; a value that is not a ToolBase fails the cast with InvalidCastException.
        /// </summary>
        public Int32 Add(Object value)
        {
            ToolBase tool = (ToolBase)value;
            _tools.AddTool(tool.Key);

            return _tools.Count - 1;
        }

        public void Clear()
        {
            _tools.Clear();
        }

        public Boolean Contains(Object value)
        {
            ToolBase tool = (ToolBase)value;
            return (_tools.IndexOf(tool.Key) != -1);
        }

        public Int32 IndexOf(Object value)
        {
            ToolBase tool = (ToolBase)value;
            return (_tools.IndexOf(tool.Key));
        }

        public void Insert(Int32 index, Object value)
        {
            ToolBase tool = (ToolBase)value;
            _tools.InsertTool(index, tool.Key);
        }

        public Boolean IsFixedSize => false;

        public Boolean IsReadOnly => false;

        public void Remove(Object value)
        {
            ToolBase tool = (ToolBase)value;
            _tools.Remove(tool);
        }

        public void RemoveAt(Int32 index)
        {
            _tools.RemoveAt(index);
        }

        public Object this[Int32 index]
        {
            get { return (_tools[index]); }
            // Replacing an entry by index always throws; contents change only through Add, Insert,
            // Remove, RemoveAt and Clear.
            set { throw new InvalidOperationException(); }
        }

        public void CopyTo(Array array, Int32 index)
        {
            _tools.CopyTo(array, index);
        }

        public Int32 Count => _tools.Count;

        public Boolean IsSynchronized => _tools.IsSynchronized;

        public Object SyncRoot => _tools.SyncRoot;

        public IEnumerator GetEnumerator()
        {
            return _tools.GetEnumerator();
        }
        #endregion

        #region INativeCommandBarItemCollection members
        public object NativeCommandBar => _tools.ToolbarsManager;

        #endregion

        #region Internal properties
        internal ToolsCollection Tools => _tools;

        internal UltraToolbarsManager Manager => _tools.ToolbarsManager;
        #endregion
    }
}
