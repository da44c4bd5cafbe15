// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbar and UltraToolbarsCollection:
// a toolbar of the manager with its tool instances and where it is docked.
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbar : KeyedSubObjectBase
	{
		public UltraToolbar(string key) : base(key)
		{
			Tools = new ToolsCollection(this, () => ToolbarsManager);
		}

		public UltraToolbarsManager ToolbarsManager { get; internal set; }

		public ToolsCollection Tools { get; }

		/// <summary>The tools the designer adds to the toolbar itself.</summary>
		public ToolsCollection NonInheritedTools => Tools;

		public string Text { get; set; }

		public bool Visible { get; set; } = true;

		public DockedPosition DockedPosition { get; set; }

		public int DockedRow { get; set; }

		public int DockedColumn { get; set; }

		public Point FloatingLocation { get; set; }

		public override string ToString() => Text ?? Key;
	}

	public class UltraToolbarsCollection : KeyedSubObjectsCollectionBase
	{
		private readonly UltraToolbarsManager _manager;

		internal UltraToolbarsCollection(UltraToolbarsManager manager)
		{
			_manager = manager;
		}

		public UltraToolbar this[int index] => (UltraToolbar)GetItem(index);

		public UltraToolbar this[string key] => (UltraToolbar)GetItem(key);

		public int Add(UltraToolbar toolbar) => InternalAdd(toolbar);

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (var toolbar in toolbars)
				Add(toolbar);
		}

		public void Remove(UltraToolbar toolbar) => InternalRemove(toolbar);

		protected override void OnItemAdded(object item)
		{
			var toolbar = (UltraToolbar)item;
			toolbar.ToolbarsManager = _manager;
			// Tools the designer put on the toolbar before it joined the manager share their root tool's settings.
			foreach (ToolBase tool in toolbar.Tools)
			{
				if (tool.IsRootTool && _manager.Tools.Exists(tool.Key) && _manager.Tools[tool.Key] != tool)
					tool.AttachToRoot(_manager.Tools[tool.Key]);
			}
			_manager.OnToolbarModified(new ToolbarModifiedEventArgs(toolbar, ToolbarChangeType.Added));
		}

		protected override void OnItemRemoved(object item)
		{
			var toolbar = (UltraToolbar)item;
			toolbar.ToolbarsManager = null;
			_manager.OnToolbarModified(new ToolbarModifiedEventArgs(toolbar, ToolbarChangeType.Removed));
		}
	}
}
