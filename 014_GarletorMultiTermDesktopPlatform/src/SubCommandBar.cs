using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform
{
	namespace Implementation.CommandBars
	{
		/// <summary>
		/// A sub command bar wrapper.
		/// </summary>
		internal class SubCommandBar : ICommandBar
		{
			/// <summary>
			/// Defaults to false, so items added before the setter is first called are reported as
			/// hidden.
			/// </summary>
			bool _visibleInParent;
			readonly ICommandBar _parentCommandBar;
			/// <summary>
			/// Keyed by the unwrapped item, and each value's InnerItem is its key. This lets
			/// Remove(ICommandBarItem) accept the item callers hold rather than the wrapper the
			/// parent stores.
			/// </summary>
			readonly Dictionary<ICommandBarItem, SubCommandBarItem> _itemWrappers = new Dictionary<ICommandBarItem, SubCommandBarItem>();
			/// <summary>
			/// Exactly one wrapper per inner menu, tab or group, so repeated lookups return the
			/// same object. The VisibleInParent setter can then reach every wrapper that has been
			/// handed out.
			/// </summary>
			readonly Dictionary<IMenu, SubMenu> _menuWrappers = new Dictionary<IMenu, SubMenu>();
			readonly Dictionary<IRibbonTab, SubRibbonTab> _tabWrappers = new Dictionary<IRibbonTab, SubRibbonTab>();
			readonly Dictionary<IRibbonGroup, SubRibbonGroup> _groupWrappers = new Dictionary<IRibbonGroup, SubRibbonGroup>();

			/// <summary>
			/// Initializes a new instance of the <see cref="SubCommandBar"/> class.
			/// </summary>
			/// <param name="parentCommandBar">The parent command bar.</param>
			public SubCommandBar(ICommandBar parentCommandBar)
			{
				_parentCommandBar = parentCommandBar;
			}

			/// <summary>
			/// Property to determine if the subcommand bar is visible with its parent.
			/// </summary>
			public bool VisibleInParent
			{
				get { return _visibleInParent; }
				set
				{
					// Store the flag before the loops so that each wrapper reads the new value.
					_visibleInParent = value;
					foreach (var subCommanBarItem in _itemWrappers.Values)
						subCommanBarItem.Visible = _visibleInParent && subCommanBarItem.InnerItem.Visible;
					// Wrappers created later pick up the current flag in WrapMenu, WrapTab and
					// WrapGroup.
					foreach (var subMenu in _menuWrappers.Values)
						subMenu.VisibleInParent = _visibleInParent;
					foreach (var subTab in _tabWrappers.Values)
						subTab.VisibleInParent = _visibleInParent;
					foreach (var subGroup in _groupWrappers.Values)
						subGroup.VisibleInParent = _visibleInParent;

					// Update after changing the visible state of the items.
					MarkUpdateRequired();
				}
			}

			/// <summary>
			/// The unwrapped parent command bar.
			/// </summary>
			public ICommandBar ParentCommandBar
			{
				get
				{
					return _parentCommandBar;
				}
			}

			#region ICommandBar
			public event EventHandler<CommandBarItemCancelEventArgs> BeforeItemAdded;

			public event EventHandler<CommandBarItemEventArgs> ItemAdded;

			public event EventHandler<CommandBarItemCancelEventArgs> BeforeItemRemoved;

			public event EventHandler<CommandBarItemEventArgs> ItemRemoved;

			public string Id
			{
				get { return _parentCommandBar.Id; }
			}

			public string Name
			{
				get { return _parentCommandBar.Name; }
				set { _parentCommandBar.Name = value; }
			}

			public string Description
			{
				get { return _parentCommandBar.Description; }
				set { _parentCommandBar.Description = value; }
			}

			/// <summary>
			/// The <see cref="IStudioWindow"/> that this command bar was created for.
			/// This property can be used to create an <see cref="ICommandBarUiState"/>.
			/// </summary>
			public IStudioWindow Window
			{
				get { return _parentCommandBar.Window; }
			}

			/// <summary>
			/// Gets a <see cref="ICommandBarItem"/> corresponding to the specified command bar item path.
			/// </summary>
			/// <param name="itemPath">A forward slash separated command bar item path. E.g. "menuFile/menuNew/toolbarNew/actionNewDoc".</param>
			/// <returns>The <see cref="ICommandBarItem"/> corresponding to the path, or null if an item was not found for the specified path.</returns>
			public ICommandBarItem FindByPath(string itemPath)
			{
				// Only the first segment is resolved against this bar. The remainder is passed to
				// the menu or tab it names. For "menuFile/menuNew/actionNewDoc", this bar looks up
				// "menuFile" and that menu resolves "menuNew/actionNewDoc".
				string customizationPath = itemPath;
				// A null path throws here. A leading slash gives separator 0, so an empty id is
				// looked up first.
				var separator = itemPath.IndexOf ('/');
				// Has children, we join to the first child
				if (separator != -1)
				{
					string path;
					customizationPath = itemPath.Substring(0, separator);
					path = itemPath.Substring(separator + 1);
					// Goes through the indexer, so a menu or tab comes back already wrapped and
					// the rest of the path is resolved under the wrapper.
					var findByPath = this[customizationPath];

					var resultMenu = findByPath as IMenu;
					if (resultMenu != null)
						return resultMenu.FindByPath(path);
					var resultTab = findByPath as IRibbonTab;
					// When the first segment names something that is neither a menu nor a tab,
					// such as an action or group, nested paths return null.
					return resultTab != null ? resultTab.FindByPath(path) : null;
				}
				// Without a slash the whole string is treated as one id of this bar.
				return this [customizationPath];
			}
			/// <summary>
			/// Gets a <see cref="ICommandBar"/> corresponding to the specified command bar item path.
			/// </summary>
			/// <param name="commandBarPath">A forward slash separated command bar item path. E.g. "menuFile/menuNew/toolbarNew.</param>
			/// <returns>The <see cref="ICommandBar"/> corresponding to the path, or null if an item was not found for the specified path.</returns>
			public ICommandBar FindCommandBarByPath(string commandBarPath)
			{
				// Every typed finder shares the FindByPath rules and returns null both when
				// nothing matches and when the match has another type.
				return FindByPath(commandBarPath) as ICommandBar;
			}

			/// <summary>
			/// Gets a <see cref="IMenu"/> corresponding to the specified command bar item path.
			/// </summary>
			/// <param name="menuPath">A forward slash separated command bar item path. E.g. "menuFile/menuNew".</param>
			/// <returns>The <see cref="IMenu"/> corresponding to the path, or null if an item was not found for the specified path.</returns>
			public IMenu FindMenuByPath(string menuPath)
			{
				return FindByPath(menuPath) as IMenu;
			}

			/// <summary>
			/// Gets an <see cref="IRibbonTab"/> corresponding to the specified command bar item path.
			/// </summary>
			/// <param name="path">A forward slash separated command bar item path. E.g. "studioRibbonBar/tabHome".</param>
			/// <returns>The <see cref="IRibbonTab"/> corresponding to the path, or null if an item was not found for the specified path.</returns>
			public IRibbonTab FindRibbonTabByPath(string path)
			{
				return FindByPath(path) as IRibbonTab;
			}

			/// <summary>
			/// Gets an <see cref="IRibbonGroup"/> corresponding to the specified command bar item path.
			/// </summary>
			/// <param name="path">A forward slash separated command bar item path. E.g. "tabHome/toolbarClipboard".</param>
			/// <returns>The <see cref="IRibbonGroup"/> corresponding to the path, or null if an item was not found for the specified path.</returns>
			public IRibbonGroup FindRibbonGroupByPath(string path)
			{
				return FindByPath(path) as IRibbonGroup;
			}

			/// <summary>
			/// Gets the unwrapped command bar item specified by the id.
			/// </summary>
			/// <param name="itemId">The id of the item.</param>
			/// <returns>The unwrapped command bar item specified by the id.</returns>
			public ICommandBarItem this[string itemId]
			{
				get
				{
					// The parent holds SubCommandBarItem wrappers for items added through this
					// bar, so the result is unwrapped here before being returned.
					var item = _parentCommandBar[itemId];

					// Unwrap the command bar item if it has been wrapped already.
					if (item is SubCommandBarItem)
						item = UnwrapItem (item);

					// Wrap the menu in another SubMenu to handle the VisibleInParent functionality.
					var menu = item as IMenu;
					// WrapMenu first strips an existing SubMenu, so the same cached wrapper comes
					// back even though UnwrapItem may already have wrapped this menu.
					if (menu != null)
						item = WrapMenu(menu);

					// Wrap the tab in another SubRibbonTab to handle the VisibleInParent functionality.
					var tab = item as IRibbonTab;
					if (tab != null)
						item = WrapTab(tab);
					
					// Wrap the group in another SubRibbonGroup to handle the VisibleInParent functionality.
					var group = item as IRibbonGroup;
					if (group != null)
						item = WrapGroup(group);

					return item;
				}
			}

			/// <summary>
			/// Gets the unwrapped collection of command bar items in this command bar.
			/// </summary>
			public CommandBarItemCollection Items
			{
				get
				{
					// Builds a fresh collection on every call. Each call costs a pass over the
					// parent's items plus wrapper lookups, and later changes to the bar do not
					// show in a collection already returned.
					var items = ParentCommandBar.Items.Select(UnwrapItem).ToList();
					return new CommandBarItemCollection(items);
				}
			}

			/// <summary>
			/// Indicates that the command bar needs updating.
			/// </summary>
			public bool UpdateRequired
			{
				get { return _parentCommandBar.UpdateRequired; }
			}

			/// <summary>
			/// Forces the command bar to be updated at a time when the application is not busy.
			/// </summary>
			public void MarkUpdateRequired()
			{
				_parentCommandBar.MarkUpdateRequired();
			}

			/// <summary>
			/// Adds an action to the command bar.
			/// </summary>
			/// <param name="actionId">The id of the action to be added to the command bar.</param>
			/// <remarks>
			/// All CommandBarItems will have Ids without wrapping.  Using the Ids for modifying the command bar is 
			/// essential.  Don’t use one item’s ‘Parent’ property.
			/// </remarks>
			public ICommandBarAction Add(string actionId)
			{
				var commandBarAction = CreateCommandBarAction (actionId);
				// The index given to listeners is the append position. For three existing items it
				// is 3 before the add, and Count - 1 = 3 after it.
				if (OnBeforeItemAdded(commandBarAction, Items.Count))
				{
					_parentCommandBar.Add(WrapItem(commandBarAction));
					commandBarAction.Parent = this;
					OnItemAdded (commandBarAction, Items.Count - 1);
					// The result is read back by id through the indexer, so callers get the
					// unwrapped item or the menu, tab or group wrapper, never the
					// SubCommandBarItem. Returns null when a listener cancels.
					return this[commandBarAction.Id] as ICommandBarAction;
				}
				return null;
			}

			/// <summary>
			/// Inserts an action before the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item before which the action will be inserted.</param>
			/// <param name="actionId">The id of the action to be inserted.</param>
			public ICommandBarAction InsertBefore(string itemId, string actionId)
			{
				InsertBefore (itemId, CreateCommandBarAction (actionId));
				// The result is looked up by id after the insert, so it is null when no item with
				// that id is present.
				return this[actionId] as ICommandBarAction;
			}

			/// <summary>
			/// Inserts an action after the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item after which the action will be inserted.</param>
			/// <param name="actionId">The id of the action to be inserted.</param>
			public ICommandBarAction InsertAfter(string itemId, string actionId)
			{
				InsertAfter (itemId, CreateCommandBarAction (actionId));
				return this[actionId] as ICommandBarAction;
			}

			/// <summary>
			/// Inserts an action into the command bar at the specified index.
			/// </summary>
			/// <param name="index">The index at which the command bar item will be inserted.</param>
			/// <param name="actionId">The id of the action to be inserted.</param>
			public ICommandBarAction Insert(int index, string actionId)
			{
				Insert (index, CreateCommandBarAction (actionId));
				return this[actionId] as ICommandBarAction;
			}

			/// <summary>
			/// Adds a dynamic action to the command bar.
			/// </summary>
			/// <param name="action">The dynamic action to be added to the command bar.</param>
			public ICommandBarAction Add(IDynamicAction action)
			{
				// The dynamic action is registered with the window's action service before
				// anything is added. The add path after this works only with the action id.
				Window.ActionService.RegisterDynamicAction(action);
				return Add (action.Id);
			}

			/// <summary>
			/// Inserts a dynamic action before the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item before which the dynamic action will be inserted.</param>
			/// <param name="action">The dynamic action to be added to the command bar.</param>
			public ICommandBarAction InsertBefore(string itemId, IDynamicAction action)
			{
				Window.ActionService.RegisterDynamicAction(action);
				return InsertBefore(itemId, action.Id);
			}

			/// <summary>
			/// Inserts a dynamic action after the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item after which the dynamic action will be inserted.</param>
			/// <param name="action">The dynamic action to be added to the command bar.</param>
			public ICommandBarAction InsertAfter(string itemId, IDynamicAction action)
			{
				Window.ActionService.RegisterDynamicAction(action);
				return InsertAfter(itemId, action.Id);
			}

			/// <summary>
			/// Inserts a dynamic action into the command bar at the specified index.
			/// </summary>
			/// <param name="index">The index at which the dynamic action will be inserted.</param>
			/// <param name="action">The dynamic action to be inserted.</param>
			public ICommandBarAction Insert(int index, IDynamicAction action)
			{
				Window.ActionService.RegisterDynamicAction(action);
				return Insert(index, action.Id);
			}

			/// <summary>
			/// Inserts an action into the command bar at the specified index.
			/// </summary>
			/// <param name="index">The index at which the action will be inserted.</param>
			/// <param name="item">The action to be inserted.</param>
			public void Insert(int index, ICommandBarItem item)
			{
				// Listeners see the caller's item and the requested index. The parent receives the
				// wrapper.
				if (OnBeforeItemAdded(item, index))
				{
					_parentCommandBar.Insert(index, WrapItem(item));
					// Parent is set on the inner item, because the wrapper's Parent setter
					// discards assignments.
					item.Parent = this;
					OnItemAdded(item, index);
				}
			}

			/// <summary>
			/// Adds a range of command bar items.
			/// </summary>
			/// <param name="items">The items to be added to the command bar.</param>
			public void AddRange(ICommandBarItem[] items)
			{
				// Each item goes through Add, so listeners are asked once per item and may cancel
				// some items while others are still added.
				Validation.NotNull(items, "items");
				foreach (var item in items)
				{
					Add(item);
				}
			}

			/// <summary>
			/// Inserts a range of command bar items before the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item before which the items will be inserted.</param>
			/// <param name="items">The items to be inserted.</param>
			public void InsertRangeBefore(string itemId, ICommandBarItem[] items)
			{
				Validation.NotNullOrEmpty(itemId, "itemId");
				Validation.NotNull(items, "items");

				foreach (var item in items)
				{
					InsertBefore(itemId, item);
				}
			}

			/// <summary>
			/// Inserts a range of command bar items after the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item after which the items will be inserted.</param>
			/// <param name="items">The items to be inserted.</param>
			public void InsertRangeAfter(string itemId, ICommandBarItem[] items)
			{
				Validation.NotNullOrEmpty(itemId, "itemId");
				Validation.NotNull(items, "items");

				// Every item is placed directly after the same anchor, so they go in last to first
				// to keep their order. For [a, b, c] after X: c gives X c, then b gives X b c,
				// then a gives X a b c.
				for (var i = items.Length - 1; i >= 0; i--)
				{
					InsertAfter(itemId, items[i]);
				}
			}

			/// <summary>
			/// Inserts a range of command bar items at the specified index.
			/// </summary>
			/// <param name="index">The index at which the items will be inserted.</param>
			/// <param name="items">The items to be inserted.</param>
			public void InsertRange(int index, ICommandBarItem[] items)
			{
				// The upper bound is Items.Count, which allows inserting at the end.
				Validation.WithinRange(index, 0, Items.Count, "index");
				Validation.NotNull(items, "items");

				// Reverse order at a fixed index keeps the array order. For [a, b] at 2: b lands
				// at 2, then a lands at 2 and pushes b to 3.
				for (var i = items.Length - 1; i >= 0; i--)
				{
					Insert(index, items[i]);
				}
			}

			/// <summary>
			/// Removes the item at the specified index.
			/// </summary>
			/// <param name="index">The index at which the command bar item will be removed.</param>
			public void RemoveAt(int index)
			{
				// Read from the parent and unwrapped, so for items added through this bar the
				// listeners get the inner item, as the other removals give them.
				var item = _parentCommandBar.Items [index];
				item = item is SubCommandBarItem ? ((SubCommandBarItem)item).InnerItem : item;
				if (OnBeforeItemRemoved(item, index))
				{
					_parentCommandBar.RemoveAt(index);
					_itemWrappers.Remove (item);
					OnItemRemoved (item, index);
				}
			}

			/// <summary>
			/// Adds an item to the command bar.
			/// </summary>
			/// <param name="item">The item to be added to the command bar.</param>
			public void Add(ICommandBarItem item)
			{
				if (OnBeforeItemAdded(item, Items.Count))
				{
					_parentCommandBar.Add(WrapItem(item));
					item.Parent = this;
					OnItemAdded (item, Items.Count - 1);
				}
			}

			/// <summary>
			/// Inserts an item before the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item before which the action will be inserted.</param>
			/// <param name="item">The item to be added to the command bar.</param>
			public void InsertBefore(string itemId, ICommandBarItem item)
			{
				// When itemId is absent, IndexOf gives -1 and listeners receive -1.
				if (OnBeforeItemAdded(item, Items.IndexOf(itemId)))
				{
					_parentCommandBar.InsertBefore(itemId, WrapItem(item));
					item.Parent = this;
					// The new position is found by searching for the inner item. This works
					// because Items unwraps the parent's wrappers.
					OnItemAdded (item, Items.IndexOf (item));
				}
			}

			/// <summary>
			/// Inserts an item after the specified command bar item.
			/// </summary>
			/// <param name="itemId">The id of the item after which the action will be inserted.</param>
			/// <param name="item">The item to be added to the command bar.</param>
			public void InsertAfter(string itemId, ICommandBarItem item)
			{
				// Listeners are given the anchor's index here, not the slot the new item will
				// occupy.
				if (OnBeforeItemAdded(item, Items.IndexOf(itemId)))
				{
					_parentCommandBar.InsertAfter(itemId, WrapItem(item));
					item.Parent = this;
					OnItemAdded (item, Items.IndexOf (item));
				}
			}

			/// <summary>
			/// Removes an item from the command bar.
			/// </summary>
			/// <param name="itemId">The id of the item to be removed.</param>
			public void Remove(string itemId)
			{
				// Removal events are raised only for items that have a wrapper in this bar. Items
				// placed in the parent by other means are removed from the parent without any
				// event.
				var itemWrapper = FindItemWrapper(itemId);
				// The index is taken from the parent's items, which match this bar's Items
				// position for position.
				var index = _parentCommandBar.Items.IndexOf (itemId);
				if (itemWrapper == null)
				{
					_parentCommandBar.RemoveAt(index);
				}
				else if (OnBeforeItemRemoved(itemWrapper.InnerItem, index))
				{
					_parentCommandBar.RemoveAt(index);
					_itemWrappers.Remove (itemWrapper.InnerItem);
					OnItemRemoved (itemWrapper.InnerItem, index);
				}
			}

			/// <summary>
			/// Removes an item from the command bar.
			/// </summary>
			/// <param name="item">The item to be removed.</param>
			public void Remove(ICommandBarItem item)
			{
				SubCommandBarItem itemWrapper;
				// Only items added through this bar are found. Any other item is silently ignored.
				if (_itemWrappers.TryGetValue(item, out itemWrapper))
				{
					// Searched by wrapper, because that is the object the parent holds.
					var index = _parentCommandBar.Items.IndexOf (itemWrapper);
					if (OnBeforeItemRemoved(itemWrapper.InnerItem, index))
					{
						_parentCommandBar.RemoveAt(index);
						_itemWrappers.Remove (itemWrapper.InnerItem);
						OnItemRemoved (itemWrapper.InnerItem, index);
					}
				}
			}

			/// <summary>
			/// Removes all items from the command bar.
			/// </summary>
			public void Clear()
			{
				// Removes from the end so that the indices of the remaining items never shift
				// between reads; an item whose removal a listener cancels stays.
				for (var index = Items.Count - 1; index >= 0; index--)
				{
					RemoveAt(index);
				}
			}

			/// <summary>
			/// Raises the <see cref="ItemAdded"/> event.
			/// </summary>
			/// <param name="item">The item that was added to the command bar.</param>
			/// <param name="index">The index of the item in the command bar.</param>
			protected virtual void OnItemAdded(ICommandBarItem item, int index)
			{
				if (ItemAdded != null)
					ItemAdded.Invoke(this, new CommandBarItemEventArgs(item, index));
			}

			/// <summary>
			/// Raises the <see cref="BeforeItemAdded"/> event.
			/// </summary>
			/// <param name="item">The item that will be added to the command bar.</param>
			/// <param name="index">The index of the item in the command bar.</param>
			/// <returns><c>true</c> if the item can be added, otherwise <c>false</c>.</returns> 
			protected virtual bool OnBeforeItemAdded(ICommandBarItem item, int index)
			{
				// All handlers share one args object, so the value of Cancel left after the last
				// handler decides the result. A later handler can clear an earlier handler's
				// cancel.
				if (BeforeItemAdded != null)
				{
					var e = new CommandBarItemCancelEventArgs(item, index);
					BeforeItemAdded.Invoke(this, e);
					return !e.Cancel;
				}
				return true;
			}

			/// <summary>
			/// Raises the <see cref="ItemRemoved"/> event.
			/// </summary>
			/// <param name="item">The item that was removed from the command bar.</param>
			/// <param name="index">The index of the item in the command bar.</param>
			protected virtual void OnItemRemoved(ICommandBarItem item, int index)
			{
				if (ItemRemoved != null)
					ItemRemoved.Invoke(this, new CommandBarItemEventArgs(item, index));
			}

			/// <summary>
			/// Raises the <see cref="BeforeItemRemoved"/> event.
			/// </summary>
			/// <param name="item">The item that will be removed from the command bar.</param>
			/// <param name="index">The index of the item in the command bar.</param>
			/// <returns><c>true</c> if the item can be removed, otherwise <c>false</c>.</returns> 
			protected virtual bool OnBeforeItemRemoved(ICommandBarItem item, int index)
			{
				if (BeforeItemRemoved != null)
				{
					var e = new CommandBarItemCancelEventArgs(item, index);
					BeforeItemRemoved.Invoke(this, e);
					return !e.Cancel;
				}
				return true;
			}

			/// <summary>
			/// Updates the command bar.
			/// </summary>
			/// <param name="force">If <c>true</c>, forces an update after any pending call to the application support's 
			/// <see cref="Garletor.MultiTerm.Desktop.Platform.CommandBars.ICommandBarService.UpdateCommandBar" /> method.</param>
			public void UpdateCommandBar(bool force)
			{
				// Also reached through MarkUpdateRequired from the VisibleInParent setter, so
				// visibility changes are applied through the parent's update mechanism.
				_parentCommandBar.UpdateCommandBar(force);
			}

			/// <summary>
			/// Creates and returns a command bar action based on an action.
			/// </summary>
			/// <param name="actionId">The action id on which the command bar action will be based.</param>
			/// <returns>A command bar action based on the specified action.</returns>
			public ICommandBarAction CreateCommandBarAction(string actionId)
			{
				// Items created by the factory methods are not yet part of any bar. Only the Add
				// and Insert members wrap them and attach them to this bar.
				return _parentCommandBar.CreateCommandBarAction(actionId);
			}

			/// <summary>
			/// Creates and returns a dynamic action menu based on an action menu and actions within it.
			/// </summary>
			/// <param name="actionMenuId">The action menu id on which the new menu will be based.</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>New dynamic action menu based on the specified action menu.</returns>
			public ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(
				string actionMenuId,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarDynamicActionMenu(actionMenuId, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on an action and a list of action ids.
			/// </summary>
			/// <param name="actionId">The action id of the action based on which the new action menu will be based.</param>
			/// <param name="actionIds">An array of action ids for the menu items.</param>
			/// <returns>An action menu based on the specified action and action ids.</returns>
			public ICommandBarActionMenu CreateCommandBarActionMenu(
				string actionId,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarActionMenu(actionId, actionIds);
			}

			/// <summary>
			/// Creates an <see cref="ICommandBarActionMenu" />.
			/// </summary>
			/// <param name="id">The new action menu id.</param>
			/// <param name="actionId">The menu action id.</param>
			/// <param name="actionIds">A list of menu item action ids.</param>
			/// <returns>An action menu with the specified action id and menu item action ids.</returns>
			public ICommandBarActionMenu CreateCommandBarActionMenu(
				string id,
				string actionId,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarActionMenu(id, actionId, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on a list of action ids.
			/// </summary>
			/// <param name="id">The id of the new action menu.</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>An action menu based on the specified action ids.</returns>
			public ICommandBarMenu CreateCommandBarMenu(
				string id,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarMenu(id, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on a list of action ids.
			/// </summary>
			/// <param name="id">The id of the new action menu.</param>
			/// <param name="text">The text of the menu.</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>An action menu based on the specified action ids.</returns>
			public ICommandBarMenu CreateCommandBarMenu(
				string id,
				string text,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarMenu(id, text, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on a list of action ids.
			/// </summary>
			/// <param name="id">The id of the new action menu.</param>
			/// <param name="text">The text of the menu.</param>
			/// <param name="icon">The icon of the menu</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>An action menu based on the specified action ids.</returns>
			public ICommandBarMenu CreateCommandBarMenu(
				string id,
				string text,
				Icon icon,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarMenu(id, text, icon, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on a list of action ids.
			/// </summary>
			/// <param name="id">The id of the new action menu.</param>
			/// <param name="text">The text of the menu.</param>
			/// <param name="tooTip">The tooTip for the menu</param>
			/// <param name="icon">The icon of the menu.</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>An action menu based on the specified action ids.</returns>
			public ICommandBarMenu CreateCommandBarMenu(
				string id,
				string text,
				string tooTip,
				Icon icon,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarMenu(id, text, tooTip, icon, actionIds);
			}

			/// <summary>
			/// Creates and returns an action menu based on a list of action ids.
			/// </summary>
			/// <param name="id">The id of the new action menu.</param>
			/// <param name="text">The text of the menu.</param>
			/// <param name="tooTip">The tooTip for the menu.</param>
			/// <param name="icon">The icon of the menu.</param>
			/// <param name="size">The <see cref="ActionSize"/> of the command bar menu</param>
			/// <param name="actionIds">An array of action ids. Each action will be represented by a command bar item with the relevant id.</param>
			/// <returns>An action menu based on the specified action ids.</returns>
			public ICommandBarMenu CreateCommandBarMenu(
				string id,
				string text,
				string tooTip,
				Icon icon,
				ActionSize size,
				string[] actionIds)
			{
				return _parentCommandBar.CreateCommandBarMenu(id, text, tooTip, icon, size, actionIds);
			}

			/// <summary>
			/// Creates a <see cref="ICommandBarActionWithPopup" /> based on an existing action.
			/// </summary>
			/// <param name="actionId">The action to base the object on.</param>
			/// <returns>
			/// A new <see cref="ICommandBarActionWithPopup" />.
			/// </returns>
			public virtual ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId)
			{
				return _parentCommandBar.CreateCommandBarActionWithPopup(actionId);
			}

			/// <summary>
			/// Create a command bar action from a custom action.
			/// </summary>
			/// <param name="action">The custom action to create a command bar action for.</param>
			/// <returns>The newly created command bar action.</returns>
			public virtual ICommandBarAction CreateCommandBarAction(IDynamicAction action)
			{
				return _parentCommandBar.CreateCommandBarAction(action);
			}

			/// <summary>
			/// Create a command bar action with popup from a custom action.
			/// </summary>
			/// <param name="action">The custom action to create a command bar action with popup for.</param>
			/// <returns>The newly created command bar action.</returns>
			public virtual ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action)
			{
				return _parentCommandBar.CreateCommandBarActionWithPopup(action);
			}

			/// <summary>
			/// Create an control item in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar control.</param>
			/// <param name="name">The name of the command bar control.</param>
			/// <param name="control">The <see cref="Control" /> associated.</param>
			/// <returns>The new <see cref="ICommandBarControl" />.</returns>
			public ICommandBarControl CreateCommandBarControl(string id, string name, Control control)
			{
				return _parentCommandBar.CreateCommandBarControl(id, name, control);
			}

			/// <summary>
			/// Create an label item in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar label.</param>
			/// <returns>The new <see cref="ICommandBarLabel" />.</returns>
			public ICommandBarLabel CreateCommandBarLabel(string id)
			{
				return _parentCommandBar.CreateCommandBarLabel(id);
			}

			/// <summary>
			/// Create a combo box item in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar combo box.</param>
			/// <returns>The new <see cref="ICommandBarComboBox" />.</returns>
			public ICommandBarComboBox CreateCommandBarComboBox(string id)
			{
				return _parentCommandBar.CreateCommandBarComboBox(id);
			}

			/// <summary>
			/// Create a search combo box item in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar combo box.</param>
			/// <returns>The new <see cref="ICommandBarSearchComboBox" />.</returns>
			public ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id)
			{
				return _parentCommandBar.CreateCommandBarSearchComboBox(id);
			}

			/// <summary>
			/// Creates an <see cref="ICommandBarSeparator" />.
			/// </summary>
			/// <param name="id">The separator id.</param>
			/// <returns>A command bar separator with the specified id.</returns>
			public ICommandBarSeparator CreateCommandBarSeparator(string id)
			{
				return _parentCommandBar.CreateCommandBarSeparator(id);
			}

			/// <summary>
			/// Creates a simple command bar menu.
			/// </summary>
			/// <param name="id">The Id of the menu to be created.</param>
			/// <param name="text">The text displayed on the created menu.</param>
			/// <returns>An empty command bar menu.</returns>
			public virtual IMenu CreateMenu(string id, string text)
			{
				return _parentCommandBar.CreateMenu(id, text);
			}

			/// <summary>
			/// Create a command bar popup gallery item in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar popup gallery.</param>
			/// <param name="text">The text of the popup gallery.</param>
			/// <returns>The new <see cref="ICommandBarPopupGallery" />.</returns>
			public virtual ICommandBarPopupGallery CreateCommandBarPopupGallery (string id, string text)
			{
				return _parentCommandBar.CreateCommandBarPopupGallery(id, text);
			}

			/// <summary>
			/// Create a command bar popup control container in the command bar.
			/// </summary>
			/// <param name="id">The id of the command bar popup control container.</param>
			/// <param name="text">The text of the popup control container.</param>
			/// <returns>The new <see cref="ICommandBarPopupControlContainer" />.</returns>
			public virtual ICommandBarPopupControlContainer CreatePopupControlContainer(string id, string text)
			{
				return _parentCommandBar.CreatePopupControlContainer(id, text);
			}
			#endregion

			/// <summary>
			/// Replaces any earlier wrapper for the same item, so re-adding an item leaves only the
			/// newest wrapper tracked.
			/// </summary>
			private SubCommandBarItem WrapItem(ICommandBarItem item)
			{
				var wrappedItem = new SubCommandBarItem(this, item);
				_itemWrappers[item] = wrappedItem;
				return wrappedItem;
			}

			/// <summary>
			/// Accepts both wrapped and plain items, since the parent can also hold items that were
			/// not added through this bar. Null passes through as null.
			/// </summary>
			private ICommandBarItem UnwrapItem (ICommandBarItem wrappedItem)
			{
				if (wrappedItem == null)
					return null;

				var item = wrappedItem;

				// Unwrap the command bar item if it has been wrapped already.
				var subCommandBarItem = item as SubCommandBarItem;
				if (subCommandBarItem != null)
					item = subCommandBarItem.InnerItem;

				// Wrap the menu in another SubMenu to handle the VisibleInParent functionality.
				var menu = item as IMenu;
				if (menu != null)
					item = WrapMenu(menu);

				// Wrap the tab in another SubRibbonTab to handle the VisibleInParent functionality.
				var tab = item as IRibbonTab;
				if (tab != null)
					item = WrapTab(tab);
				
				// Wrap the group in another SubRibbonGroup to handle the VisibleInParent functionality.
				var group = item as IRibbonGroup;
				if (group != null)
					item = WrapGroup(group);

				return item;
			}

			/// <summary>
			/// VisibleInParent is set again on every call, so a cached wrapper follows this bar's
			/// current flag even if it was created earlier.
			/// </summary>
			private SubMenu WrapMenu (IMenu menu)
			{
				var innerMenu = menu;

				// Unwrap the menu if it has been wrapped already.
				var subMenu = innerMenu as SubMenu;
				// Keys are always the innermost menu. Wrapping a SubMenu a second time would
				// otherwise create a chain of wrappers and a second cache entry.
				if (subMenu != null)
					innerMenu = subMenu.ParentMenu;

				SubMenu wrappedMenu;
				if (!_menuWrappers.TryGetValue(innerMenu, out wrappedMenu))
				{
					wrappedMenu = new SubMenu (innerMenu);
					_menuWrappers.Add (innerMenu, wrappedMenu);
				}
				wrappedMenu.VisibleInParent = VisibleInParent;
				return wrappedMenu;
			}

			private SubRibbonTab WrapTab (IRibbonTab tab)
			{
				var innerTab = tab;

				// Unwrap the tab if it has been wrapped already.
				var subTab = innerTab as SubRibbonTab;
				// Same unwrap as for menus, so the cache key is always the inner tab.
				if (subTab != null)
					innerTab = subTab.RibbonTab;

				SubRibbonTab wrappedTab;
				if (!_tabWrappers.TryGetValue(innerTab, out wrappedTab))
				{
					wrappedTab = new SubRibbonTab (innerTab);
					_tabWrappers.Add (innerTab, wrappedTab);
				}
				wrappedTab.VisibleInParent = VisibleInParent;
				return wrappedTab;
			}

			private SubRibbonGroup WrapGroup (IRibbonGroup group)
			{
				var innerGroup = group;

				// Unwrap the group if it has been wrapped already.
				var subGroup = innerGroup as SubRibbonGroup;
				// Same unwrap as for menus, so the cache key is always the inner group.
				if (subGroup != null)
					innerGroup = subGroup.ParentRibbonGroup;

				SubRibbonGroup wrappedGroup;
				if (!_groupWrappers.TryGetValue(innerGroup, out wrappedGroup))
				{
					wrappedGroup = new SubRibbonGroup (innerGroup);
					_groupWrappers.Add (innerGroup, wrappedGroup);
				}
				wrappedGroup.VisibleInParent = VisibleInParent;
				return wrappedGroup;
			}

			/// <summary>
			/// Finds the item wrapper corresponding to the specified item id.
			/// </summary>
			/// <param name="itemId">The id of the item.</param>
			/// <returns>The item wrapper corresponding to the specified id, or null if there is no wrapper for the specified id.</returns>
			private SubCommandBarItem FindItemWrapper(string itemId)
			{
				// A linear scan over the wrappers. When two wrapped items share an id, the first
				// one found is returned.
				return _itemWrappers.Values.FirstOrDefault(wrapper => wrapper.Id == itemId);
			}
		}
	}
}
