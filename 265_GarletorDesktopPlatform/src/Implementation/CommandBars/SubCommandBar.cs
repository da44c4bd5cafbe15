/*
 * Presents a view of a parent command bar. Items added here are stored in the parent wrapped in
 * SubCommandBarItem, whose visibility also follows this bar's VisibleInParent, and they read back
 * as the caller's original items. Menus, ribbon tabs and ribbon groups read from the parent come
 * back as SubMenu, SubRibbonTab and SubRibbonGroup wrappers, cached per parent object so repeated
 * lookups give the same wrapper. Name, description, update state and action creation belong to the
 * parent, and add and remove calls report the unwrapped item through ItemAdded and ItemRemoved.
 * When the instance is a sub quick access toolbar, items are stored unwrapped and an action
 * already present is removed before it is added again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    public class SubCommandBar : ICommandBar
    {
        /// <summary>
        /// Defaults to false. Until a caller sets it, wrapped items report not visible and their
        /// Create does nothing.
        /// </summary>
        private bool _visibleInParent;

        private readonly IActionService _actionService;

        /// <summary>
        /// Keyed by the caller's original item, with the value being the wrapper stored in the
        /// parent. WrapItem adds entries, and RemoveAt and both Remove overloads drop them.
        /// </summary>
        private readonly Dictionary<ICommandBarItem, SubCommandBarItem> _itemWrappers
            = new Dictionary<ICommandBarItem, SubCommandBarItem>();

        /// <summary>
        /// These caches are keyed by the parent's own menu, tab and group objects. Reusing one
        /// wrapper keeps its VisibleInParent, and for SubMenu it avoids another subscription to the
        /// parent's Showing event.
        /// </summary>
        private readonly Dictionary<IMenu, SubMenu> _menuWrappers
            = new Dictionary<IMenu, SubMenu>();

        private readonly Dictionary<IRibbonTab, SubRibbonTab> _tabWrappers
            = new Dictionary<IRibbonTab, SubRibbonTab>();

        private readonly Dictionary<IRibbonGroup, SubRibbonGroup> _groupWrappers
            = new Dictionary<IRibbonGroup, SubRibbonGroup>();

        public SubCommandBar(ICommandBar parentCommandBar, IActionService actionService)
        {
            ParentCommandBar = parentCommandBar;
            _actionService = actionService;
        }

        public bool VisibleInParent
        {
            get
            {
                return _visibleInParent;
            }
            set
            {
                _visibleInParent = value;

                foreach (var item in _itemWrappers.Values)
                {
                    item.Visible = _visibleInParent && item.InnerItem.Visible;
                }

                // Only wrappers already cached are updated here. Wrappers created later copy the
                // flag in WrapMenu, WrapTab or WrapGroup.
                foreach (var menu in _menuWrappers.Values)
                {
                    menu.VisibleInParent = _visibleInParent;
                }

                foreach (var tab in _tabWrappers.Values)
                {
                    tab.VisibleInParent = _visibleInParent;
                }

                foreach (var group in _groupWrappers.Values)
                {
                    group.VisibleInParent = _visibleInParent;
                }
                // The parent does the rebuilding, so it is the one marked stale.
                MarkUpdateRequired();
            }
        }

        public ICommandBar ParentCommandBar { get; }

        public event EventHandler<CommandBarItemEventArgs> ItemAdded;

        public event EventHandler<CommandBarItemEventArgs> ItemRemoved;

        public string Id
        {
            get { return ParentCommandBar.Id; }
        }

        public string Name
        {
            get
            {
                return ParentCommandBar.Name;
            }
            set
            {
                ParentCommandBar.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return ParentCommandBar.Description;
            }
            set
            {
                ParentCommandBar.Description = value;
            }
        }

        /// <summary>
        /// Splits at the first '/' only. For example, "File/Recent/Last" looks up "File" here and
        /// hands "Recent/Last" to that menu or tab. A path without '/' is a direct id lookup. A
        /// first segment that resolves to null, or to something that is neither a menu nor a tab,
        /// gives null.
        /// </summary>
        public ICommandBarItem FindByPath(string itemPath) {
            var childId = itemPath;
            string remainingPath;
            var separatorIndex = itemPath.IndexOf('/');
            if (separatorIndex != -1)
            {
                childId = itemPath.Substring(0, separatorIndex);
                remainingPath = itemPath.Substring(separatorIndex + 1);
            }
            else {
                return this[childId];
            }
            ICommandBarItem child = this[childId];
            var menu = child as IMenu;
            if (menu != null)
                 return menu.FindByPath(remainingPath);
            var tab = child as IRibbonTab;
            if (tab != null)
                return tab.FindByPath(remainingPath);
            return null;
        }

        /// <summary>
        /// Both typed finders return null when the item found is of another type.
        /// </summary>
        public IRibbonTab FindRibbonTabByPath(string path) {
            return FindByPath(path) as IRibbonTab;
        }

        public IRibbonGroup FindRibbonGroupByPath(string path) {
            return FindByPath(path) as IRibbonGroup;
        }

        /// <summary>
        /// A SubCommandBarItem from the parent is replaced by the caller's original, and menus,
        /// tabs and groups by this bar's cached wrappers. UnwrapItem already does this wrapping.
        /// The checks that follow map an existing wrapper back to its parent object, so they yield
        /// the same cached instance.
        /// </summary>
        public ICommandBarItem this[string itemId]
        {
            get
            {
                ICommandBarItem result = ParentCommandBar[itemId];

                if (result is SubCommandBarItem)
                {
                    result = UnwrapItem(result);
                }

                var menu = result as IMenu;
                if (menu != null)
                {
                    result = WrapMenu(menu);
                }

                var tab = result as IRibbonTab;
                if (tab != null)
                {
                    result = WrapTab(tab);
                }

                var group = result as IRibbonGroup;
                if (group != null)
                {
                    result = WrapGroup(group);
                }

                return result;
            }
        }

        public CommandBarItemCollection Items
        {
            get
            {
                // Builds a new collection on every read, so each count or index check below
                // re-reads the parent.
                var wrappedItems = ParentCommandBar.Items.Select(UnwrapItem).ToList();

                return new CommandBarItemCollection(wrappedItems);
            }
        }

        public bool UpdateRequired
        {
            get
            {
                return ParentCommandBar.UpdateRequired;
            }
        }

        public void MarkUpdateRequired()
        {
            ParentCommandBar.MarkUpdateRequired();
        }

        /// <summary>
        /// Returns the entry read back through the indexer rather than the created object, so the
        /// caller gets what this bar hands out for that id.
        /// </summary>
        public ICommandBarAction Add(string actionId) {
            var item = CreateCommandBarAction(actionId);
            // Under a quick access toolbar, an existing entry for the same action is dropped so
            // the action appears once.
            RemoveIfUnderQAT(actionId);
            Add(item);
            return (ICommandBarAction)this[item.Id];
        }

        public ICommandBarAction InsertBefore(string itemId, string actionId)
        {
            RemoveIfUnderQAT(actionId);
            InsertBefore(itemId, CreateCommandBarAction(actionId));
            return (ICommandBarAction)this[actionId];
        }

        public ICommandBarAction InsertAfter(string itemId, string actionId)
        {
            RemoveIfUnderQAT(actionId);
            InsertAfter(itemId, CreateCommandBarAction(actionId));
            return (ICommandBarAction)this[actionId];
        }

        public ICommandBarAction Add(IDynamicAction action)
        {
            // Registration comes first because the id-based Add passes only the id when it creates
            // the bar action.
            _actionService.RegisterDynamicAction(action);
            return Add(action.Id);
        }

        public ICommandBarAction Insert(int index, IDynamicAction action)
        {
            _actionService.RegisterDynamicAction(action);
            RemoveIfUnderQAT(action.Id);
            Insert(index, CreateCommandBarAction(action.Id));
            return (ICommandBarAction)this[action.Id];
        }

        public void Insert(int index, ICommandBarItem item)
        {
            // The parent stores the wrapper while the caller's item gets this bar as Parent. The
            // event reports the caller's item at the requested index.
            ParentCommandBar.Insert(index, WrapItem(item));
            item.Parent = this;
            OnItemAdded(item, index);
        }

        public void AddRange(ICommandBarItem[] items) {
            // A null array is rejected before anything is added. Items are then added one at a
            // time, so each raises its own ItemAdded.
            Validation.NotNull(items, "items");
            foreach (var commandBarItem in items) {
                Add(commandBarItem);
            }
        }

        public void RemoveAt(int index) {
            var oldItem = ParentCommandBar.Items[index];
            // The parent holds wrappers, so the wrapper is swapped for its inner item, which is
            // both the _itemWrappers key and what ItemRemoved reports. An item stored unwrapped
            // under a quick access toolbar is used as it is.
            oldItem = (oldItem as SubCommandBarItem)?.InnerItem ?? oldItem;
            ParentCommandBar.RemoveAt(index);
            _itemWrappers.Remove(oldItem);
            OnItemRemoved(oldItem, index);
        }

        public void Add(ICommandBarItem item)
        {
            ParentCommandBar.Add(WrapItem(item));
            item.Parent = this;
            // The index is taken after the add, so it is the last position. For example, a bar
            // that held 3 items reports index 3.
            OnItemAdded(item, Items.Count - 1);
        }

        public void InsertBefore(string itemId, ICommandBarItem item)
        {
            ParentCommandBar.InsertBefore(itemId, WrapItem(item));
            item.Parent = this;
            // The position is looked up after insertion in the unwrapped Items list, where the
            // caller's item stands in place of its wrapper.
            OnItemAdded(item, Items.IndexOf(item));
        }

        public void InsertAfter(string itemId, ICommandBarItem item)
        {
            ParentCommandBar.InsertAfter(itemId, WrapItem(item));
            item.Parent = this;
            OnItemAdded(item, Items.IndexOf(item));
        }

        public void Remove(string itemId)
        {
            // The wrapper is found by id before removal. The parent entry is removed either way,
            // but ItemRemoved fires only when a wrapper was found.
            var wrapper = _itemWrappers.Values.FirstOrDefault(w => w.Id == itemId);
            var index = ParentCommandBar.Items.IndexOf(itemId);
            ParentCommandBar.RemoveAt(index);

            if (wrapper != null)
            {
                _itemWrappers.Remove(wrapper.InnerItem);
                OnItemRemoved(wrapper.InnerItem, index);
            }
        }

        public void Remove(ICommandBarItem item)
        {
            SubCommandBarItem wrapper;
            // Only items wrapped by this bar are found. The removal index is the wrapper's
            // position in the parent's list.
            if (_itemWrappers.TryGetValue(item, out wrapper))
            {
                var index = ParentCommandBar.Items.IndexOf(wrapper);
                ParentCommandBar.RemoveAt(index);
                _itemWrappers.Remove(wrapper.InnerItem);
                OnItemRemoved(wrapper.InnerItem, index);
            }
        }

        public void Clear()
        {
            // Removes from the end and re-reads Items on each pass. Every removal goes through
            // RemoveAt and raises ItemRemoved with the then-last index.
            while (Items.Any())
            {
                var itemIndex = Items.Count - 1;
                RemoveAt(itemIndex);
            }
        }

        protected void OnItemAdded(ICommandBarItem item, int index)
        {
            ItemAdded?.Invoke(this, new CommandBarItemEventArgs(item, index));

        }

        protected void OnItemRemoved(ICommandBarItem item, int index)
        {
            ItemRemoved?.Invoke(this, new CommandBarItemEventArgs(item, index));
        }

        public void UpdateCommandBar(bool force)
        {
            ParentCommandBar.UpdateCommandBar(force);
        }

        public ICommandBarAction CreateCommandBarAction(string actionId)
        {
            return ParentCommandBar.CreateCommandBarAction(actionId);
        }

        public virtual ICommandBarAction CreateCommandBarAction(IDynamicAction action)
        {
            return ParentCommandBar.CreateCommandBarAction(action);
        }

        internal void RemoveIfUnderQAT(string actionId)
        {
            // The check is on the runtime type, so only subclasses implementing
            // ISubQuickAccessToolbar take this path.
            if (this is ISubQuickAccessToolbar)
            {
                if (this[actionId] != null)
                    Remove(actionId);
            }
        }

        private ICommandBarItem WrapItem(ICommandBarItem item)
        {
            // QAT should not be wrapped in sub bar.
            if (this is ISubQuickAccessToolbar)
            {
                return item;
            }

            var wrapperItem = new SubCommandBarItem(this, item);
            // Assigning through the indexer replaces an older wrapper if the same item is added
            // again.
            _itemWrappers[item] = wrapperItem;
            return wrapperItem;
        }

        private ICommandBarItem UnwrapItem(ICommandBarItem wrappedItem)
        {
            // Null passes through. Anything else becomes the caller's original item, or a cached
            // wrapper when it is a menu, tab or group.
            if (wrappedItem == null)
            {
                return null;
            }

            ICommandBarItem result = wrappedItem;

            var item = result as SubCommandBarItem;
            if (item != null)
            {
                result = item.InnerItem;
            }

            var menu = result as IMenu;
            if (menu != null)
            {
                result = WrapMenu(menu);
            }

            var tab = result as IRibbonTab;
            if (tab != null)
            {
                result = WrapTab(tab);
            }

            var group = result as IRibbonGroup;
            if (group != null)
            {
                result = WrapGroup(group);
            }

            return result;
        }

        /// <summary>
        /// A SubMenu passed in is mapped to its parent menu, so wrappers never wrap wrappers. One
        /// wrapper is created per parent menu and is given the current VisibleInParent on every
        /// call.
        /// </summary>
        private SubMenu WrapMenu(IMenu menu)
        {
            var innerMenu = menu;

            var menuWrapper = innerMenu as SubMenu;
            if (menuWrapper != null)
            {
                innerMenu = menuWrapper.ParentMenu;
            }

            if (!_menuWrappers.TryGetValue(innerMenu, out menuWrapper))
            {
                menuWrapper = new SubMenu(innerMenu, _actionService);
                _menuWrappers[innerMenu] = menuWrapper;
            }

            menuWrapper.VisibleInParent = VisibleInParent;
            return menuWrapper;
        }

        /// <summary>
        /// Follows the same scheme as WrapMenu, keyed by the parent tab behind any SubRibbonTab.
        /// </summary>
        private SubRibbonTab WrapTab(IRibbonTab tab)
        {
            var innerTab = tab;

            var tabWrapper = innerTab as SubRibbonTab;
            if (tabWrapper != null)
            {
                innerTab = (IRibbonTab)tabWrapper.ParentCommandBar;
            }

            if (!_tabWrappers.TryGetValue(innerTab, out tabWrapper))
            {
                tabWrapper = new SubRibbonTab(innerTab, _actionService);
                _tabWrappers[innerTab] = tabWrapper;
            }

            tabWrapper.VisibleInParent = VisibleInParent;
            return tabWrapper;
        }

        /// <summary>
        /// Follows the same scheme again, keyed by the parent group behind any SubRibbonGroup.
        /// </summary>
        private SubRibbonGroup WrapGroup(IRibbonGroup group)
        {
            var innerGroup = group;

            var groupWrapper = innerGroup as SubRibbonGroup;
            if (groupWrapper != null)
            {
                innerGroup = groupWrapper.ParentRibbonGroup;
            }

            if (!_groupWrappers.TryGetValue(innerGroup, out groupWrapper))
            {
                groupWrapper = new SubRibbonGroup(innerGroup, _actionService);
                _groupWrappers[innerGroup] = groupWrapper;
            }

            groupWrapper.VisibleInParent = VisibleInParent;
            return groupWrapper;
        }
    }
}
