/*
 * Keeps an ordered list of child command bar items and offers ways to add, insert, remove and find
 * them, plus factory methods that build actions, menus, controls and ribbon parts through
 * InternalUIFactory using the window's ActionService. Every add or remove goes through
 * OnBeforeItemAdded/OnItemAdded or OnBeforeItemRemoved/OnItemRemoved. These raise cancelable
 * before-events and after-events, set or clear the item's Parent, dispose removed items and mark
 * the bar as needing an update. Subclasses implement UpdateCommandBar and clear the flag with
 * ResetUpdateRequired. They can use GetActualItems to get the visible items with redundant
 * separators dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Abstract implementation of <see cref="ICommandBar"/>.
	/// </summary>
	internal abstract class AbstractCommandBar : ICommandBar
	{
		/// <summary>
		/// Stores the owning window and the bar id without validating either; the window's
		/// ActionService is used by every action-based factory method below.
		/// </summary>
		public AbstractCommandBar(IStudioWindow window, string id)
		{
			_window = window;
			_id = id;
		}
		
		#region ICommandBar Members
		
		private IStudioWindow _window;
		
		/// <summary>
		/// Raised before any insertion with the target index; a handler setting Cancel makes the
		/// add method return silently without inserting or setting Parent.
		/// </summary>
		public event EventHandler<CommandBarItemCancelEventArgs> BeforeItemAdded;
		public event EventHandler<CommandBarItemEventArgs> ItemAdded;
		/// <summary>
		/// Raised before any removal; cancelling leaves the item in place, not disposed and still
		/// parented to this bar.
		/// </summary>
		public event EventHandler<CommandBarItemCancelEventArgs> BeforeItemRemoved;
		public event EventHandler<CommandBarItemEventArgs> ItemRemoved;
		
		private string _id;
		public string Id
		{
			get
			{
				return _id;
			}
		}
		
		private string _name;
		public string Name
		{
			get
			{
				return _name;
			}
			// Any assignment marks the bar for update, even when the value is unchanged.
			set
			{
				_name = value;
				MarkUpdateRequired();
			}
		}
		
		private string _description;
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				MarkUpdateRequired();
			}
		}
		
		public CustomizationType? CustomizationType { get; set; }
		public bool? IsCustomItem { get; set; }
		
		public IStudioWindow Window
		{
			get
			{
				return _window;
			}
		}
		
		/// <summary>
		/// Resolves a slash-separated path one level at a time: the first component is matched by
		/// id among this bar's direct items, and the rest is handed to that child's own FindByPath.
		/// For example "File/Recent/Clear" looks up "File" here and passes "Recent/Clear" to the
		/// File menu.
		/// </summary>
		public ICommandBarItem FindByPath(string itemPath)
		{
			Validation.NotNullOrEmpty(itemPath, "itemPath");
			
			string[] itemPathComponents;
			
			// Paths with an empty or whitespace-only component or a backslash are rejected, so
			// "File//Open", "/File" and "File/" all throw instead of returning null.
			if(!TryParseCommandBarItemPath(itemPath, out itemPathComponents))
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Invalid item path: '{0}'.", itemPath), "itemPath");
			}
			
			string firstComponent = itemPath;
			string remainingComponents = null;
			
			// Only the first separator is used here; the remainder is kept intact for the child to
			// split further.
			int firstPathSeparatorIndex = itemPath.IndexOf('/');
			
			if(firstPathSeparatorIndex != -1)
			{
				firstComponent = itemPath.Substring(0, firstPathSeparatorIndex);
				remainingComponents = itemPath.Substring(firstPathSeparatorIndex + 1);
			}
			else
			{
				// this item is the last component.
				return this[firstComponent];
			}
			
			// Attempt to find the child item.
			ICommandBarItem item = this[firstComponent];
			
			// Only menus, ribbon tabs and ribbon groups can be descended into; a missing first
			// component makes all three type tests fail.
			if(item is IMenu)
			{
				return ((IMenu)item).FindByPath(remainingComponents);
			}
			
			if(item is IRibbonTab)
			{
				return ((IRibbonTab)item).FindByPath(remainingComponents);
			}
			
			if(item is IRibbonGroup)
			{
				return ((IRibbonGroup)item).FindByPath(remainingComponents);
			}
			
			// Reached when the first component is missing or names an item that cannot contain
			// children, such as a plain action.
			return null;
		}
		
		public ICommandBar FindCommandBarByPath(string commandBarPath)
		{
			Validation.NotNullOrEmpty(commandBarPath, "commandBarPath");
			// Returns null both when nothing is found and when the found item is not a command
			// bar; an invalid path still throws through FindByPath.
			return FindByPath(commandBarPath) as ICommandBar; 
		}
		
		public IMenu FindMenuByPath(string menuPath)
		{
			Validation.NotNullOrEmpty(menuPath, "menuPath");
			return FindByPath(menuPath) as IMenu; 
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
        /// Linear scan over direct children only, comparing ids with ordinal string equality; with
        /// duplicate ids the first in list order wins, and an unknown id yields null rather than an
        /// exception.
        /// </summary>
        public ICommandBarItem this[string itemId]
        {
            get
            {
				Validation.NotNullOrEmpty(itemId, "itemId");
                
                foreach(ICommandBarItem item in _items)
                {
                    if(item.Id == itemId)
                    {
                        return item;
                    }
                }
                
                return null;
            }
        }
		
		/// <summary>
		/// Created on first access around _items and cached, so repeated reads of Items return the
		/// same collection instance.
		/// </summary>
		private CommandBarItemCollection _lazyReadOnlyItems;
		
        public CommandBarItemCollection Items
        {
            get
            {
                if(_lazyReadOnlyItems == null)
                {
                	_lazyReadOnlyItems = new CommandBarItemCollection(_items);
                }
                
                return _lazyReadOnlyItems;
            }
        }
        
		#endregion
		
		#region UpdateRequired
		
		/// <summary>
		/// Starts true so a newly built bar is treated as needing its first update; it is set again
		/// by name, description, add and remove changes and is cleared only by subclasses.
		/// </summary>
		private bool _updateRequired = true;
		
		public virtual bool UpdateRequired
		{
			get
			{
				return _updateRequired;
			}
		}
		
		public virtual void MarkUpdateRequired()
		{
			_updateRequired = true;
		}
		
		protected void ResetUpdateRequired()
		{
			_updateRequired = false;
		}
		
		public abstract void UpdateCommandBar(bool force);
		
		#endregion
		
		#region Add
		
		/// <summary>
		/// actionId is checked only for null here; CreateCommandBarAction then rejects an empty id.
		/// The created item is returned even when BeforeItemAdded cancels the add, and in that case
		/// it has no Parent.
		/// </summary>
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
		
		/// <summary>
		/// The dynamic action is registered before the id-based overload runs, so the ActionService
		/// lookup in CreateCommandBarAction can find it.
		/// </summary>
		public ICommandBarAction Add(IDynamicAction action)
		{
			Window.ActionService.RegisterDynamicAction(action);
			return Add(action.Id);
		}

		public ICommandBarAction InsertBefore(string itemId, IDynamicAction action)
		{
			Window.ActionService.RegisterDynamicAction(action);
			return InsertBefore(itemId, action.Id);
		}

		public ICommandBarAction InsertAfter(string itemId, IDynamicAction action)
		{
			Window.ActionService.RegisterDynamicAction(action);
			return InsertAfter(itemId, action.Id);
		}
		
		public ICommandBarAction Insert(int index, IDynamicAction action)
		{
			Window.ActionService.RegisterDynamicAction(action);
			return Insert(index, action.Id);
		}

		#region Order
			
		/// <summary>
		/// The Parent check rejects items already placed in any bar, including this one, so one
		/// item instance cannot appear twice. The before-event receives Count, the append position.
		/// </summary>
		public void Add(ICommandBarItem item)
		{
			Validation.NotNull(item, "item");
			
			if(item.Parent != null)
			{
				throw new ArgumentException("The specified item is already part of a command bar.");
			}
			
			if(OnBeforeItemAdded(item, _items.Count))
			{
				_items.Add(item);
				OnItemAdded(item, _items.Count - 1);
			}
		}
		
		public void InsertBefore(string itemId, ICommandBarItem item)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(item, "item");
			
			if(item.Parent != null)
			{
				throw new ArgumentException("The specified item is already part of a command bar.");
			}
			
			int index = IndexOf(itemId);
			
			// If item could not be found.
			if(index == -1)
			{
				// An unknown anchor places the item before the current last item rather than at
				// the end. With three items the index becomes 2, so the new item is third of four;
				// on an empty list it becomes 0.
				index = Math.Max(_items.Count - 1, 0);
			}
			
			if(OnBeforeItemAdded(item, index))
			{
				_items.Insert(index, item);
				OnItemAdded(item, index);
			}
		}
		
		public void InsertAfter(string itemId, ICommandBarItem item)
		{
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(item, "item");
			
			if(item.Parent != null)
			{
				throw new ArgumentException("The specified item is already part of a command bar.");
			}
			
			int index = IndexOf(itemId);
			
			// If item could not be found.
			if(index == -1)
			{
				// An unknown anchor appends. With three items the index is 2 and insertion happens
				// at 3. On an empty list it is -1, the insert lands at 0, and BeforeItemAdded is
				// given -1.
				index = _items.Count - 1;
			}
			
			// The before-event is given the anchor's index, while the insertion and ItemAdded use
			// the position just after it.
			if(OnBeforeItemAdded(item, index))
			{
				_items.Insert(index + 1, item);
				OnItemAdded(item, index + 1);
			}
		}
		#endregion
			
		
		
		public ICommandBarAction Insert(int index, string actionId)
        {
            // Index may equal Count, which appends; WithinRange is given an inclusive upper bound
            // here.
            Validation.WithinRange(index, 0, _items.Count, "index");
            Validation.NotNull(actionId, "action");
            
            ICommandBarAction item = CreateCommandBarAction(actionId);
            Insert(index, item);
            return item;
        }
        
        public void Insert(int index, ICommandBarItem item)
        {
            Validation.WithinRange(index, 0, _items.Count, "index");
            Validation.NotNull(item, "item");
            
            if(item.Parent != null)
            {
                throw new ArgumentException("The specified item is already part of a command bar.");
            }
            
            if(OnBeforeItemAdded(item, index))
            {
                _items.Insert(index, item);
                OnItemAdded(item, index);
            }
        }
		
        /// <summary>
        /// Each item goes through Add separately, so each raises its own events. If one throws
        /// because it already has a Parent, the items before it stay added.
        /// </summary>
        public void AddRange(ICommandBarItem[] items)
        {
			Validation.NotNull(items, "items");
            
            foreach(ICommandBarItem item in items)
            {
                Add(item);
            }
        }
        
        /// <summary>
        /// Each item is inserted at the anchor's current index, which pushes the anchor right, so
        /// array order is kept: [A, B] before X gives A, B, X.
        /// </summary>
        public void InsertRangeBefore(string itemId, ICommandBarItem[] items)
        {
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(items, "items");
			
			foreach(ICommandBarItem item in items)
            {
                InsertBefore(itemId, item);
            }
        }
        
        /// <summary>
        /// Each insert lands directly after the anchor, so going in reverse keeps array order:
        /// inserting B then A after X gives X, A, B.
        /// </summary>
        public void InsertRangeAfter(string itemId, ICommandBarItem[] items)
        {
			Validation.NotNullOrEmpty(itemId, "itemId");
			Validation.NotNull(items, "items");
		
			// Iterate in reverse.
		
			for(int i = items.Length - 1; i >= 0; i--)
			{
				InsertAfter(itemId, items[i]);
			}
        }
        
        /// <summary>
        /// Every item is inserted at the same index, so reverse iteration keeps array order. The
        /// index is validated once against the count before any insertion.
        /// </summary>
        public void InsertRange(int index, ICommandBarItem[] items)
        {
			Validation.WithinRange(index, 0, _items.Count, "index");
			Validation.NotNull(items, "items");
			
			// Iterate in reverse.
			
			for(int i = items.Length - 1; i >= 0; i--)
			{
				Insert(index, items[i]);
			}
        }
		
		#endregion
		
		#region Remove
		
        /// <summary>
        /// Unlike Insert, the upper bound is Count - 1 because an existing item must be addressed.
        /// </summary>
        public void RemoveAt(int index)
        {
            Validation.WithinRange(index, 0, _items.Count - 1, "index");
            
            ICommandBarItem itemToRemove = _items[index];
            
            if(OnBeforeItemRemoved(itemToRemove, index))
            {
                _items.RemoveAt(index);
                OnItemRemoved(itemToRemove, index);
            }
        }
        
        /// <summary>
        /// Only direct children are searched. Unlike the indexer and FindByPath, an unknown id
        /// throws rather than returning null.
        /// </summary>
        public void Remove(string itemId)
        {
            Validation.NotNullOrEmpty(itemId, "item");
            
            int index = IndexOf(itemId);
            
            if(index == -1)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Cannot find item with id: {0}", itemId));
            }
            
            ICommandBarItem itemToRemove = _items[index];
            
            if(OnBeforeItemRemoved(itemToRemove, index))
            {
                _items.RemoveAt(index);
                OnItemRemoved(itemToRemove, index);
            }
        }
        
        /// <summary>
        /// The item must report this bar as its Parent; its position is then found with
        /// List.IndexOf, which compares with Equals.
        /// </summary>
        public void Remove(ICommandBarItem item)
        {
            Validation.NotNull(item, "item");
            
            if(item.Parent != this)
            {
                throw new ArgumentException("The specified item is not part of this command bar.");
            }
            
            int index = _items.IndexOf(item);
            
            if(index == -1)
            {
                throw new ArgumentException("Cannot find item.");
            }
            
            if(OnBeforeItemRemoved(item, index))
            {
                _items.RemoveAt(index);
                OnItemRemoved(item, index);
            }
        }

        /// <summary>
        /// Walks from the end so that removing an item does not shift the indexes still to be
        /// visited. Items whose removal is cancelled stay, and every removed item is disposed by
        /// OnItemRemoved.
        /// </summary>
        public void Clear()
        {
            for(int index = _items.Count - 1; index >= 0; index--)
            {
                ICommandBarItem itemToRemove = _items[index];

                if(OnBeforeItemRemoved(itemToRemove, index))
                {
                    _items.RemoveAt(index);
                    OnItemRemoved(itemToRemove, index);
                }
            }
        }
		
		#endregion
		
		#region Factory Methods
		
		#region Actions

		/// <summary>
		/// Looks the action up by id and builds the popup variant when the action implements
		/// IActionWithPopup; the result is only created, not added to this bar.
		/// </summary>
		public virtual ICommandBarAction CreateCommandBarAction(string actionId)
		{
			Validation.NotNullOrEmpty(actionId, "actionId");
            
            IAction action = Window.ActionService.GetAction(actionId);
             
            IActionWithPopup popupAction = action as IActionWithPopup;

            if(popupAction != null)
            {
                return InternalUIFactory.Instance.CreateCommandBarActionWithPopup(Window, popupAction);
            }

            return InternalUIFactory.Instance.CreateCommandBarAction(Window, action);
		}
		
		/// <summary>
		/// Uses the action id as the menu's own id.
		/// </summary>
		public virtual ICommandBarActionMenu CreateCommandBarActionMenu(string actionId, string[] actionIds)
		{
			return CreateCommandBarActionMenu(actionId, actionId, actionIds);
		}
		
		/// <summary>
		/// actionId supplies the action the menu is built around, and actionIds the entries; all
		/// ids are validated before any lookup happens.
		/// </summary>
		public virtual ICommandBarActionMenu CreateCommandBarActionMenu(string id, string actionId, string[] actionIds)
		{
			Validation.NotNullOrEmpty(id, "id");
			Validation.NotNullOrEmpty(actionId, "actionId");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");
            
            // Get the action from the central ActionService.
            IAction actionToPopulate = Window.ActionService.GetAction(actionId);
            
            // Create an array of IActions used to populate the ICommandBarActionMenu.
            IAction[] actions = CreateActionsFromIds(actionIds);

            return InternalUIFactory.Instance.CreateCommandBarActionMenu(Window, id, actionToPopulate, actions);
		}

        /// <summary>
        /// One ActionService lookup per id, in order, giving an array of the same length; a
        /// repeated id yields a repeated entry.
        /// </summary>
        private IAction[] CreateActionsFromIds(string[] actionIds)
        {
            IAction[] actions = new IAction[actionIds.Length];

            for (int i = 0; i < actions.Length; i++)
            {
                actions[i] = Window.ActionService.GetAction(actionIds[i]);
            }

            return actions;
        }

        /// <summary>
        /// The CreateCommandBarMenu overloads differ only in which of text, tooltip, icon and size
        /// they require and forward; each validates its arguments, resolves the ids and leaves the
        /// menu unattached.
        /// </summary>
        public ICommandBarMenu CreateCommandBarMenu(string id, string[] actionIds)
        {
            Validation.NotNullOrEmpty(id, "actionId");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");

            IAction[] actions = CreateActionsFromIds(actionIds);
            
            return InternalUIFactory.Instance.CreateCommandBarMenu(Window, id, actions);
        }

        public ICommandBarMenu CreateCommandBarMenu(string id, string text, string[] actionIds)
        {
            Validation.NotNullOrEmpty(id, "actionId");
			Validation.NotNullOrEmpty(text, "text");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");

            IAction[] actions = CreateActionsFromIds(actionIds);
            
            return InternalUIFactory.Instance.CreateCommandBarMenu(Window, id, text, actions);
        }
                
        public ICommandBarMenu CreateCommandBarMenu(string id, string text, Icon icon, string[] actionIds)
        {
            Validation.NotNullOrEmpty(id, "actionId");
			Validation.NotNullOrEmpty(text, "text");
			Validation.NotNull(icon, "icon");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");
            
            IAction[] actions = CreateActionsFromIds(actionIds);
            
            return InternalUIFactory.Instance.CreateCommandBarMenu(Window, id, text, icon, actions);
        }
        
        public ICommandBarMenu CreateCommandBarMenu(string id, string text, string tooTip, Icon icon, string[] actionIds)
        {
        	Validation.NotNullOrEmpty(id, "actionId");
			Validation.NotNullOrEmpty(text, "text");
			Validation.NotNullOrEmpty(tooTip, "tooTip");
			Validation.NotNull(icon, "icon");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");
            
            IAction[] actions = CreateActionsFromIds(actionIds);
            
            return InternalUIFactory.Instance.CreateCommandBarMenu(Window, id, text, tooTip, icon, actions);
        }

        public ICommandBarMenu CreateCommandBarMenu(string id, string text, string tooTip, Icon icon, ActionSize size, string[] actionIds)
        {
            Validation.NotNullOrEmpty(id, "actionId");
            Validation.NotNullOrEmpty(text, "text");
            Validation.NotNullOrEmpty(tooTip, "tooTip");
            Validation.NotNull(icon, "icon");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");

            IAction[] actions = CreateActionsFromIds(actionIds);

            return InternalUIFactory.Instance.CreateCommandBarMenu(Window, id, text, tooTip, icon, size, actions);
        }

        /// <summary>
        /// Resolves the ids the same way as CreateActionsFromIds, one lookup per id in order.
        /// </summary>
        public virtual ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(string actionMenuId, string[] actionIds)
		{
            Validation.NotNullOrEmpty(actionMenuId, "actionMenuId");
            Validation.NotNull(actionIds, "actionIds");
            Validation.AllNotNullOrEmpty(actionIds, "actionIds");
            
            IAction[] actions = new IAction[actionIds.Length];
            for(int i = 0; i < actions.Length; i++)
            {
                actions[i] = Window.ActionService.GetAction(actionIds[i]);
            }
            
            return InternalUIFactory.Instance.CreateCommandBarDynamicActionMenu(Window, actionMenuId, actions);
		}
		
		/// <summary>
		/// Uses GetActionWithPopup directly instead of testing the action type, as
		/// CreateCommandBarAction does.
		/// </summary>
		public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId)
		{
            Validation.NotNullOrEmpty(actionId, "actionId");

            return InternalUIFactory.Instance.CreateCommandBarActionWithPopup(Window, Window.ActionService.GetActionWithPopup(actionId));
		}
        
        /// <summary>
        /// Registers the dynamic action so the id lookup succeeds, then creates the item without
        /// adding it to the bar.
        /// </summary>
        public ICommandBarAction CreateCommandBarAction(IDynamicAction action)
        {
            Validation.NotNull(action, "action");
            
            Window.ActionService.RegisterDynamicAction(action);
            return CreateCommandBarAction(action.Id);
        }

        public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action)
        {
			Validation.NotNull(action, "action");
            
			Window.ActionService.RegisterDynamicAction(action);
			return CreateCommandBarActionWithPopup(action.Id);
        }
		#endregion
		
		#region Controls
	
        /// <summary>
        /// Only id and control are checked; name is passed on unvalidated and may be null or empty.
        /// </summary>
        public virtual ICommandBarControl CreateCommandBarControl(string id, string name, Control control)
		{
            Validation.NotNullOrEmpty(id, "id");
			Validation.NotNull(control, "control");

            return InternalUIFactory.Instance.CreateCommandBarControl(id, name, control);
        }

		public virtual ICommandBarLabel CreateCommandBarLabel(string id)
		{
            Validation.NotNullOrEmpty(id, "id");

            return InternalUIFactory.Instance.CreateCommandBarLabel(id);
		}
		
		public virtual ICommandBarComboBox CreateCommandBarComboBox(string id)
		{
			Validation.NotNullOrEmpty(id, "id");
			
			return InternalUIFactory.Instance.CreateCommandBarComboBox(id);
		}

        public virtual ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id)
        {
            Validation.NotNullOrEmpty(id, "id");

            return InternalUIFactory.Instance.CreateCommandBarSearchComboBox(id);
        }

        public virtual ICommandBarSeparator CreateCommandBarSeparator(string id)
		{
			Validation.NotNullOrEmpty(id, "id");
			
			return InternalUIFactory.Instance.CreateCommandBarSeparator(id);
		}
		#endregion
		
		#region Menus

        /// <summary>
        /// Like the other factory methods, the menu is only created; callers must add it to a bar
        /// themselves.
        /// </summary>
        public virtual IMenu CreateMenu(string id, string text)
        {
            Validation.NotNullOrEmpty(id, "id");
            Validation.NotNullOrEmpty(text, "text");

            return InternalUIFactory.Instance.CreateMenu(Window, id, text);
        }		
		public virtual ICommandBarPopupGallery CreateCommandBarPopupGallery(string id, string text)
		{
			Validation.NotNullOrEmpty(id, "id");
			Validation.NotNullOrEmpty(text, "text");
			
			return InternalUIFactory.Instance.CreateCommandBarPopupGallery(Window, id, text);
		}
		
		public virtual ICommandBarPopupControlContainer CreatePopupControlContainer(string id, string text)
		{
			Validation.NotNullOrEmpty(id, "id");
			Validation.NotNullOrEmpty(text, "text");
			
			return InternalUIFactory.Instance.CreatePopupControlContainer(Window, id, text);
		}
		#endregion
		#region Ribbon

        public IRibbonTab CreateRibbonTab(string id, string text)
        {
            Validation.NotNullOrEmpty(id, "id");
            Validation.NotNullOrEmpty(text, "text");

            return InternalUIFactory.Instance.CreateRibbonTab(Window, id, text);
        }

        public IRibbonGroup CreateRibbonGroup(string id, string text)
        {
            Validation.NotNullOrEmpty(id, "id");
            Validation.NotNullOrEmpty(text, "text");
            
            return InternalUIFactory.Instance.CreateRibbonGroup(Window, id, text);
        }

        public IRibbonGroup CreateRibbonGroup(string id, string text, ICommandBarAction action)
        {
            Validation.NotNullOrEmpty(id, "id");
            Validation.NotNullOrEmpty(text, "text");
            Validation.NotNull(action, "action");
            
            return InternalUIFactory.Instance.CreateRibbonGroup(Window, id, text, action);
        }
		#endregion
		#endregion
		
		#region OnItemAdded
		
		/// <summary>
		/// Parent is set before ItemAdded fires, so handlers already see the item attached; that
		/// Parent is what later makes Add and Insert reject the same item.
		/// </summary>
		protected virtual void OnItemAdded(ICommandBarItem item, int index)
		{
		    // New item added.
            MarkUpdateRequired();
            item.Parent = this;

			if(ItemAdded != null)
			{
				ItemAdded(this, new CommandBarItemEventArgs(item, index));
			}
		}
		
		/// <summary>
		/// With no subscribers the add always proceeds. All handlers share one args object, so the
		/// Cancel value left after the last handler runs decides.
		/// </summary>
		protected virtual bool OnBeforeItemAdded(ICommandBarItem item, int index)
		{
			if(BeforeItemAdded != null)
			{
				CommandBarItemCancelEventArgs e = new CommandBarItemCancelEventArgs(item, index);
				BeforeItemAdded(this, e);
				return !e.Cancel;
			}
			
			return true;
		}
		
		/// <summary>
		/// Parent is cleared and the item disposed before ItemRemoved fires, so handlers receive an
		/// already disposed, detached item; it cannot be reused after removal.
		/// </summary>
		protected virtual void OnItemRemoved(ICommandBarItem item, int index)
		{
            // Item was removed.
            MarkUpdateRequired();
            item.Parent = null;
            item.Dispose();

			if(ItemRemoved != null)
			{
				ItemRemoved(this, new CommandBarItemEventArgs(item, index));
			}
		}
		
		/// <summary>
		/// With no subscribers removal always proceeds; otherwise the final Cancel value after all
		/// handlers decides.
		/// </summary>
		protected virtual bool OnBeforeItemRemoved(ICommandBarItem item, int index)
		{
			if(BeforeItemRemoved != null)
			{
				CommandBarItemCancelEventArgs e = new CommandBarItemCancelEventArgs(item, index);
				BeforeItemRemoved(this, e);
				return !e.Cancel;
			}
			
			return true;
		}
			
		#endregion
		
		#region Private
		
		/// <summary>
		/// Backing list whose order is the display order; it is changed only through the add,
		/// insert and remove methods above so that events and Parent stay consistent.
		/// </summary>
		private List<ICommandBarItem> _items = new List<ICommandBarItem>();
		
		/// <summary>
		/// Linear, ordinal id match returning the first hit or -1; used for the anchors of
		/// InsertBefore and InsertAfter and for Remove by id.
		/// </summary>
		protected int IndexOf(string itemId)
		{
			for(int i = 0; i < _items.Count; i++)
			{
				if(_items[i].Id == itemId)
				{
					return i;
				}
			}
			
			return -1;
		}

        /// <summary>
        /// Copies the current items into a new list, so the filtering below never modifies _items.
        /// </summary>
        protected List<ICommandBarItem> GetActualItems()
        {
            List<ICommandBarItem> actualItems = new List<ICommandBarItem>();
            actualItems.AddRange(Items);
            return RemoveExtraSeparators(actualItems);
        }

        /// <summary>
        /// Hidden items are skipped before anything else, so they never act as a separator or as a
        /// neighbour. A separator is held until a visible non-separator follows: leading and
        /// trailing separators vanish, and a run keeps only its last one. For example, [Sep1, A,
        /// Sep2, hidden B, Sep3, C, Sep4] becomes [A, Sep3, C].
        /// </summary>
        private List<ICommandBarItem> RemoveExtraSeparators(List<ICommandBarItem> actualItems)
        {
            List<ICommandBarItem> itemsToShow = new List<ICommandBarItem>(Items.Count);
            ICommandBarItem lastSeparatorFound = null;

            // Start adding controls to the toollist
            foreach (ICommandBarItem item in actualItems)
            {
                // Do not show invisible items
                if (!item.Visible)
                {
                    continue;
                }

                if (IsCommandBarSeparator(item))
                {
                    // Store last Separator found.
                    // Next item in visible items collection must be a not separator, otherwise it will be ignored.
                    // These way two or more consecutive separators will be shown as only one separator
                    lastSeparatorFound = item;
                    continue;
                }
                else
                {
                    // if there is a stored separator, add it to the collection
                    if (lastSeparatorFound != null)
                    {
                        // Only if it is not the first visible item
                        if (itemsToShow.Count > 0)
                        {
                            itemsToShow.Add(lastSeparatorFound);
                        }
                        lastSeparatorFound = null;
                    }

                    // Add the item to be shown
                    itemsToShow.Add(item);
                }
            }

            return itemsToShow;
        }

        /// <summary>
        /// Also counts a SubCommandBarItem whose wrapped item is a separator, so wrapped separators
        /// are collapsed like plain ones.
        /// </summary>
        protected static bool IsCommandBarSeparator(ICommandBarItem item)
        {
            if (item is ICommandBarSeparator)
            {
                return true;
            }
            else
            {
                SubCommandBarItem subItem = item as SubCommandBarItem;
                if (subItem != null)
                {
                    return subItem.InnerItem is ICommandBarSeparator;
                }
            }

            return false;
        }

		/// <summary>
		/// Splits on '/' and accepts the path only if every component has non-whitespace text and
		/// no backslash. For example "File/Open" passes, while "File/ /Open" fails. Accepted
		/// components are returned untrimmed.
		/// </summary>
		private static bool TryParseCommandBarItemPath(string itemPath, out string[] itemPathComponents)
		{
			itemPathComponents = null;

			string[] pathComponents = itemPath.Split('/');
			
			if(pathComponents.Length == 0)
			{
				return false;
			}

			// Verify that each path component is not empty.
			foreach(string pathComponent in pathComponents)
			{
				if(pathComponent.Trim().Length == 0 ||
				   pathComponent.IndexOfAny(new char[] { '\\' }) != -1)
				{
					return false;
				}
			}
			
			itemPathComponents = pathComponents;
			return true;
		}
        #endregion
    }
}
