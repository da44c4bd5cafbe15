/*
 * Adapts an Infragistics ToolsCollection to the platform's native command bar item collection
 * through the non-generic list members. Most members forward to the wrapped collection. Add,
 * Contains, IndexOf and Insert cast their argument to ToolBase and pass only its Key, so the label
 * and gallery code here register each tool with the manager's root Tools before adding it.
 */
using Infragistics.Win.UltraWinToolbars;
using Garletor.Platform.Interfaces.CommandBars;
using System.Collections;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarItemCollection :  INativeCommandBarItemCollection
	{
		public IgCommandBarItemCollection(ToolsCollection tools)
		{
			Tools = tools;
		}

		public int Add(object value)
		{
			var tool = (ToolBase)value;

			Tools.AddTool(tool.Key);

			// The new tool is reported as the last entry because AddTool appends; with three tools
			// already present the result is 3.
			return Tools.Count - 1;
		}

		public void Clear()
		{
			Tools.Clear();
		}

		public bool Contains(object value)
		{
			var tool = (ToolBase)value;

			return Tools.IndexOf(tool.Key) != -1;
		}

		public int IndexOf(object value)
		{
			var tool = (ToolBase)value;

			return Tools.IndexOf(tool.Key);
		}

		public void Insert(int index, object value)
		{
			var tool = (ToolBase)value;

			Tools.InsertTool(index, tool.Key);
		}

		public bool IsFixedSize => false;

		public bool IsReadOnly => false;

		public void Remove(object value)
		{
			var tool = (ToolBase)value;

			// Unlike the key-based members above, removal passes the tool instance itself.
			Tools.Remove(tool);
		}

		public void RemoveAt(int index)
		{
			Tools.RemoveAt(index);
		}

		public object this[int index]
		{
			get => Tools[index];
			set => throw new System.InvalidOperationException();
		}

		public void CopyTo(System.Array array, int index)
		{
			Tools.CopyTo(array, index);
		}

		public int Count => Tools.Count;

		public bool IsSynchronized => Tools.IsSynchronized;

		public object SyncRoot => Tools.SyncRoot;

		public IEnumerator GetEnumerator()
		{
			return Tools.GetEnumerator();
		}

		/// <summary>
		/// Items cast this to UltraToolbarsManager, as the gallery's Create does.
		/// </summary>
		public object NativeCommandBar => Tools.ToolbarsManager;

        internal ToolsCollection Tools { get; }

		internal UltraToolbarsManager Manager => Tools.ToolbarsManager;
	}
}
