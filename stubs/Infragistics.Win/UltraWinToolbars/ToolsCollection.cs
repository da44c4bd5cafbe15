// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolsCollectionBase, ToolsCollection and
// ToolEnumerator. The manager's collection holds the root tools; a toolbar's, menu's or ribbon group's
// collection holds instances made from them by key.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract class ToolsCollectionBase : KeyedSubObjectsCollectionBase
	{
		public ToolBase this[int index] => (ToolBase)GetItem(index);

		public ToolBase this[string key] => (ToolBase)GetItem(key);

		public object[] All
		{
			get
			{
				var all = new object[Count];
				CopyTo(all, 0);
				return all;
			}
		}

		public new ToolEnumerator GetEnumerator() => new ToolEnumerator(this);
	}

	/// <summary>The instances of a tool (SharedProps.ToolInstances).</summary>
	internal class ToolInstancesCollection : ToolsCollectionBase
	{
		internal void AddInstance(ToolBase tool) => InternalAdd(tool);

		internal void RemoveInstance(ToolBase tool) => InternalRemove(tool);
	}

	public class ToolsCollection : ToolsCollectionBase
	{
		private readonly UltraToolbarsManager _manager;

		/// <summary>The manager's root tools.</summary>
		internal ToolsCollection(UltraToolbarsManager manager)
		{
			_manager = manager;
			Owner = manager;
		}

		/// <summary>The tools of a toolbar, menu or ribbon group; the manager is found through the owner.</summary>
		internal ToolsCollection(object owner, Func<UltraToolbarsManager> manager)
		{
			Owner = owner;
			ManagerResolver = manager;
		}

		private Func<UltraToolbarsManager> ManagerResolver { get; }

		/// <summary>The toolbar, menu, ribbon group or manager the collection belongs to.</summary>
		public object Owner { get; }

		public object Tag { get; set; }

		internal bool IsRootCollection => Owner is UltraToolbarsManager;

		public UltraToolbarsManager ToolbarsManager => _manager ?? ManagerResolver?.Invoke();

		public int Add(ToolBase tool)
		{
			if (!IsRootCollection)
				tool = Adopt(tool);
			tool.OwnerCollection = this;
			return InternalAdd(tool);
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (var tool in tools)
				Add(tool);
		}

		/// <summary>Adds an instance of the manager's root tool with the key.</summary>
		public ToolBase AddTool(string key) => InsertTool(Count, key);

		/// <summary>Inserts an instance of the manager's root tool with the key.</summary>
		public ToolBase InsertTool(int index, string key)
		{
			var manager = ToolbarsManager;
			if (manager == null || !manager.Tools.Exists(key))
				throw new ArgumentException("No root tool has the key " + key, nameof(key));
			var instance = manager.Tools[key].CreateInstance();
			instance.OwnerCollection = this;
			InternalInsert(index, instance);
			return instance;
		}

		public void Remove(ToolBase tool) => InternalRemove(tool);

		public void RemoveAt(int index) => InternalRemoveAt(index);

		public void Clear() => InternalClear();

		/// <summary>A tool handed to an owner directly becomes an instance of the root tool with its key, when there is one.</summary>
		private ToolBase Adopt(ToolBase tool)
		{
			var manager = ToolbarsManager;
			if (manager != null && manager.Tools.Exists(tool.Key))
			{
				var root = manager.Tools[tool.Key];
				if (root != tool)
					tool.AttachToRoot(root);
			}
			return tool;
		}

		protected override void OnItemAdded(object item)
		{
			var tool = (ToolBase)item;
			if (!IsRootCollection)
				((ToolInstancesCollection)tool.SharedProps.ToolInstances).AddInstance(tool);
		}

		protected override void OnItemRemoved(object item)
		{
			var tool = (ToolBase)item;
			if (tool.OwnerCollection == this)
				tool.OwnerCollection = null;
			if (!IsRootCollection)
				((ToolInstancesCollection)tool.SharedProps.ToolInstances).RemoveInstance(tool);
		}
	}

	public sealed class ToolEnumerator : IEnumerator, IDisposable
	{
		private readonly object[] _tools;
		private int _index = -1;

		internal ToolEnumerator(ToolsCollectionBase tools)
		{
			_tools = tools.All;
		}

		public ToolBase Current => (ToolBase)_tools[_index];

		object IEnumerator.Current => Current;

		public bool MoveNext() => ++_index < _tools.Length;

		public void Reset() => _index = -1;

		public void Dispose()
		{
		}
	}
}
