using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Abstract implementation of <see cref="ICommandBar"/>: the items in order, found by id or
	/// path, added and removed; the user interface layer draws them in <see cref="UpdateCommandBar"/>.
	/// </summary>
	public abstract class AbstractCommandBar : ICommandBar
	{
		private readonly List<ICommandBarItem> _items = new List<ICommandBarItem>();
		private CommandBarItemCollection _lazyReadOnlyItems;
		private string _name;
		private string _description;

		/// <summary>
		/// This starts as true so the first UpdateCommandBar call builds the bar even if nothing
		/// has been added.
		/// </summary>
		private bool _updateRequired = true;

		/// <summary>
		/// The window supplies the action service that the factory methods and dynamic-action
		/// overloads below depend on.
		/// </summary>
		protected AbstractCommandBar(IStudioWindow window, string id)
		{
			Window = window;
			Id = id;
		}

		#region ICommandBar Members

		public event EventHandler<CommandBarItemEventArgs> ItemAdded;

		public event EventHandler<CommandBarItemEventArgs> ItemRemoved;

		public string Id { get; }

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				MarkUpdateRequired();
			}
		}

		public string Description
		{
			get { return _description; }
			set
			{
				_description = value;
				MarkUpdateRequired();
			}
		}

		public CustomizationType? CustomizationType { get; set; }

		public bool? IsCustomItem { get; set; }

		/// <summary>
		/// Resolves only the first path segment here and hands the rest to the matching child.
		/// "File/Recent/Clear" looks up "File" in this bar, then asks that menu, tab or group for
		/// "Recent/Clear". A missing first segment gives null.
		/// </summary>
		public ICommandBarItem FindByPath(string itemPath)
		{
			Validation.NotNullOrEmpty(itemPath, "itemPath");

			// Rejects paths with an empty or whitespace-only segment, or any backslash, so
			// "File//Open" and "File/" throw rather than returning null.
			if (!IsValidCommandBarItemPath(itemPath))
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Invalid item path: '{0}'.", itemPath), "itemPath");
			}

			int firstPathSeparatorIndex = itemPath.IndexOf('/');
			if (firstPathSeparatorIndex == -1)
			{
				// this item is the last component.
				return this[itemPath];
			}

			string firstComponent = itemPath.Substring(0, firstPathSeparatorIndex);
			string remainingComponents = itemPath.Substring(firstPathSeparatorIndex + 1);

			ICommandBarItem item = this[firstComponent];

			if (item is IMenu menu)
			{
				return menu.FindByPath(remainingComponents);
			}

			if (item is IRibbonTab tab)
			{
				return tab.FindByPath(remainingComponents);
			}

			if (item is IRibbonGroup group)
			{
				return group.FindByPath(remainingComponents);
			}

			// The path still has segments left, but this child is not a menu, ribbon tab or ribbon
			// group, so it cannot hold them.
			return null;
		}

		public IRibbonTab FindRibbonTabByPath(string path)
		{
			Validation.NotNullOrEmpty(path, "path");
			return FindByPath(path) as IRibbonTab;
		}

		public IRibbonGroup FindRibbonGroupByPath(string path)
		{
			Validation.NotNullOrEmpty(path, "path");
			return FindByPath(path) as IRibbonGroup;
		}

		/// <summary>
		/// The search is by Id and checks only the direct children. With duplicate ids, the first
		/// match wins.
		/// </summary>
		public ICommandBarItem this[string itemId]
		{
			get
			{
				Validation.NotNullOrEmpty(itemId, "itemId");

				int index = IndexOf(itemId);
				return index == -1 ? null : _items[index];
			}
		}

		public CommandBarItemCollection Items
		{
			get
			{
				// The wrapper is created once and reused for every later call.
				if (_lazyReadOnlyItems == null)
				{
					_lazyReadOnlyItems = new CommandBarItemCollection(_items);
				}

				return _lazyReadOnlyItems;
			}
		}

		#endregion

		#region UpdateRequired

		public virtual bool UpdateRequired => _updateRequired;

		public virtual void MarkUpdateRequired()
		{
			_updateRequired = true;
		}

		/// <summary>
		/// Derived bars call this after rebuilding, so UpdateRequired turns true again only when
		/// Name, Description or the item list changes.
		/// </summary>
		protected void ResetUpdateRequired()
		{
			_updateRequired = false;
		}

		public abstract void UpdateCommandBar(bool force = false);

		#endregion

		#region Add

		public ICommandBarAction Add(string actionId)
		{
			Validation.NotNull(actionId, "action");

			ICommandBarAction item = CreateCommandBarAction(actionId);
			Add(item);
			return item;
		}

		public ICommandBarAction InsertBefore(string itemId, string actionId)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(actionId, "action");

			ICommandBarAction item = CreateCommandBarAction(actionId);
			InsertBefore(itemId, item);
			return item;
		}

		public ICommandBarAction InsertAfter(string itemId, string actionId)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(actionId, "action");

			ICommandBarAction item = CreateCommandBarAction(actionId);
			InsertAfter(itemId, item);
			return item;
		}

		public ICommandBarAction Add(IDynamicAction action)
		{
			// The dynamic action is registered first so that the id-based overload can resolve it
			// through GetAction.
			Window.ActionService.RegisterDynamicAction(action);
			return Add(action.Id);
		}

		public ICommandBarAction Insert(int index, IDynamicAction action)
		{
			Validation.WithinRange(index, 0, _items.Count, "index");
			Window.ActionService.RegisterDynamicAction(action);

			ICommandBarAction item = CreateCommandBarAction(action.Id);
			Insert(index, item);
			return item;
		}

		public void Add(ICommandBarItem item)
		{
			Validation.NotNull(item, "item");
			EnsureNotInCommandBar(item);

			OnBeforeItemAdded(item, _items.Count);
			_items.Add(item);
			OnItemAdded(item, _items.Count - 1);
		}

		public void InsertBefore(string itemId, ICommandBarItem item)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(item, "item");
			EnsureNotInCommandBar(item);

			int index = IndexOf(itemId);

			// When itemId is not found, the new item goes before the current last item.
			if (index == -1)
			{
				index = Math.Max(_items.Count - 1, 0);
			}

			OnBeforeItemAdded(item, index);
			_items.Insert(index, item);
			OnItemAdded(item, index);
		}

		public void InsertAfter(string itemId, ICommandBarItem item)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(item, "item");
			EnsureNotInCommandBar(item);

			int index = IndexOf(itemId);

			// When itemId is not found, the new item is appended, because it goes in at
			// Count-1+1.
			if (index == -1)
			{
				index = _items.Count - 1;
			}

			OnBeforeItemAdded(item, index + 1);
			_items.Insert(index + 1, item);
			OnItemAdded(item, index + 1);
		}

		public void Insert(int index, ICommandBarItem item)
		{
			// The upper bound is Count, so index == Count appends.
			Validation.WithinRange(index, 0, _items.Count, "index");
			Validation.NotNull(item, "item");
			EnsureNotInCommandBar(item);

			OnBeforeItemAdded(item, index);
			_items.Insert(index, item);
			OnItemAdded(item, index);
		}

		public void AddRange(ICommandBarItem[] items)
		{
			Validation.NotNull(items, "items");

			foreach (ICommandBarItem item in items)
			{
				Add(item);
			}
		}

		#endregion

		#region Remove

		public void RemoveAt(int index)
		{
			// Unlike Insert, the upper bound here is Count-1, because only existing slots can be
			// removed.
			Validation.WithinRange(index, 0, _items.Count - 1, "index");

			ICommandBarItem itemToRemove = _items[index];
			_items.RemoveAt(index);
			OnItemRemoved(itemToRemove, index);
		}

		public void Remove(string itemId)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");

			int index = IndexOf(itemId);
			if (index == -1)
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Cannot find item with id: {0}", itemId));
			}

			RemoveAt(index);
		}

		public void Remove(ICommandBarItem item)
		{
			Validation.NotNull(item, "item");

			// Remove checks ownership through Parent before searching the list.
			if (item.Parent != this)
			{
				throw new ArgumentException("The specified item is not part of this command bar.");
			}

			int index = _items.IndexOf(item);
			if (index == -1)
			{
				throw new ArgumentException("Cannot find item.");
			}

			RemoveAt(index);
		}

		public void Clear()
		{
			// Items are removed from the end so each index stays valid.
			while (_items.Count > 0)
			{
				RemoveAt(_items.Count - 1);
			}
		}

		#endregion

		#region Factory methods

		/// <summary>
		/// Popup actions get a popup-capable item; all other actions the plain one.
		/// </summary>
		public virtual ICommandBarAction CreateCommandBarAction(string actionId)
		{
			Validation.NotNullOrEmpty(actionId, "actionId");

			IAction action = Window.ActionService.GetAction(actionId);

			if (action is IActionWithPopup popupAction)
			{
				return InternalUIFactory.Instance.CreateCommandBarActionWithPopup(Window, popupAction);
			}

			return InternalUIFactory.Instance.CreateCommandBarAction(Window, action);
		}

		public ICommandBarAction CreateCommandBarAction(IDynamicAction action)
		{
			Validation.NotNull(action, "action");

			// Registration has to come before the id-based lookup, or GetAction would not find the
			// dynamic action.
			Window.ActionService.RegisterDynamicAction(action);
			return CreateCommandBarAction(action.Id);
		}

		/// <summary>
		/// A progress bar for the status bar.
		/// </summary>
		public virtual IStatusProgressBar CreateProgressBar(string id, string name)
		{
			Validation.NotNullOrEmpty(id, "id");

			return InternalUIFactory.Instance.CreateProgressBar(id, name);
		}

		#endregion

		#region Item events

		/// <summary>
		/// Called before an item joins the bar, at the index it is about to take.
		/// </summary>
		protected virtual void OnBeforeItemAdded(ICommandBarItem item, int index)
		{
		}

		protected virtual void OnItemAdded(ICommandBarItem item, int index)
		{
			MarkUpdateRequired();
			// Parent is set before ItemAdded fires, so handlers already see the item attached to
			// this bar.
			item.Parent = this;

			ItemAdded?.Invoke(this, new CommandBarItemEventArgs(item, index));
		}

		protected virtual void OnItemRemoved(ICommandBarItem item, int index)
		{
			MarkUpdateRequired();
			// Parent is cleared and the item is disposed before ItemRemoved is raised, so handlers
			// receive an already disposed item.
			item.Parent = null;
			item.Dispose();

			ItemRemoved?.Invoke(this, new CommandBarItemEventArgs(item, index));
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The window whose action service the bar's actions come from.
		/// </summary>
		protected IStudioWindow Window { get; }

		/// <summary>
		/// Returns the first item with a matching Id, or -1 when there is none.
		/// </summary>
		protected int IndexOf(string itemId)
		{
			for (int i = 0; i < _items.Count; i++)
			{
				if (_items[i].Id == itemId)
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// The items to show: hidden items are dropped and separators collapsed, so a run of
		/// separators becomes the last one in the run and no separator leads or trails. Example:
		/// [Sep1, A, Sep2, Hidden, Sep3, B, Sep4] gives [A, Sep3, B].
		/// </summary>
		protected List<ICommandBarItem> GetActualItems()
		{
			List<ICommandBarItem> itemsToShow = new List<ICommandBarItem>(_items.Count);
			ICommandBarItem lastSeparatorFound = null;

			foreach (ICommandBarItem item in _items)
			{
				if (!item.Visible)
				{
					continue;
				}

				// A separator is held back until a visible non-separator follows it, because only
				// then is it known to sit between two shown items.
				if (IsCommandBarSeparator(item))
				{
					lastSeparatorFound = item;
					continue;
				}

				if (lastSeparatorFound != null && itemsToShow.Count > 0)
				{
					itemsToShow.Add(lastSeparatorFound);
				}

				lastSeparatorFound = null;
				itemsToShow.Add(item);
			}

			return itemsToShow;
		}

		/// <summary>
		/// A separator, or an item of a sub command bar that wraps one.
		/// </summary>
		protected internal static bool IsCommandBarSeparator(ICommandBarItem item)
		{
			if (item is ICommandBarSeparator)
			{
				return true;
			}

			return item is SubCommandBarItem subItem && subItem.InnerItem is ICommandBarSeparator;
		}

		/// <summary>
		/// An item joins at most one bar: OnItemAdded sets Parent and OnItemRemoved clears it.
		/// </summary>
		private static void EnsureNotInCommandBar(ICommandBarItem item)
		{
			if (item.Parent != null)
			{
				throw new ArgumentException("The specified item is already part of a command bar.");
			}
		}

		private static bool IsValidCommandBarItemPath(string itemPath)
		{
			foreach (string pathComponent in itemPath.Split('/'))
			{
				if (pathComponent.Trim().Length == 0 || pathComponent.IndexOf('\\') != -1)
				{
					return false;
				}
			}

			return true;
		}

		#endregion
	}
}
