/*
 * Keeps a menu of toolbars, one toggle entry per toolbar, in step with a toolbar manager. The
 * constructor subscribes to the manager's added, removed, shown, hidden and updated events. Each
 * of them rebuilds the whole menu from scratch. A rebuild disposes and unregisters the old
 * entries, collects the toolbars worth listing, sorts them by name and adds a fresh toggle action
 * for each. Because every show or hide rebuilds the menu, each entry's checked state is re-read
 * from the toolbar after each change.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System.Collections.Generic;
    using Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class ToolBarsMenu
    {
        private IStudioWindow _window;
        private IMenu _menu;
        private IToolBarManager _manager;

        public ToolBarsMenu(IStudioWindow window, IMenu menu, IToolBarManager manager)
        {
            _window = window;
            _menu = menu;
            _manager = manager;
            _manager.ToolBarHidden += new System.EventHandler<ToolBarEventArgs>(_manager_ToolBarHidden);
            _manager.ToolBarShown += new System.EventHandler<ToolBarEventArgs>(_manager_ToolBarShown);
            _manager.ToolBarAdded += new System.EventHandler<ToolBarEventArgs>(_manager_ToolBarAdded);
            _manager.ToolBarRemoved += new System.EventHandler<ToolBarEventArgs>(_manager_ToolBarRemoved);
            _manager.Updated += new System.EventHandler(_manager_Updated);
            // The first build passes false, so the menu's command bar is not updated from the
            // constructor; every event-driven rebuild passes true.
            RefreshMenu(false);
        }

        private void _manager_Updated(object sender, System.EventArgs e)
        {
            RefreshMenu(true);
        }

        private void RefreshMenu(bool updateCommandBar)
        {
            ClearMenu();
            List<IToolBar> toolBars = new List<IToolBar>();
            foreach (IToolBar toolBar in _manager)
            {
                if (CanShow(toolBar))
                {
                    toolBars.Add(toolBar);
                }
            }

            // Sorts by Name with string.CompareTo, which is culture-sensitive, so "edit" and
            // "Edit" sort next to each other rather than by code point.
            toolBars.Sort(delegate(IToolBar t1, IToolBar t2) { return t1.Name.CompareTo(t2.Name); });

            foreach (IToolBar toolBar in toolBars)
            {
                _menu.Add(new ToggleToolBarAction(toolBar));
            }

            if (updateCommandBar)
            {
                _menu.UpdateCommandBar(true);
            }
        }

        /// <summary>
        /// A sub-toolbar is listed according to its VisibleInParent flag, even when it has no
        /// visible items. Any other toolbar is listed only if at least one of its items is visible,
        /// so a toolbar with no items never appears.
        /// </summary>
        private bool CanShow(IToolBar toolBar)
        {
            ISubToolBar subToolBar = toolBar as ISubToolBar;
            if (subToolBar != null)
            {
                return subToolBar.VisibleInParent;
            } 
            
            return HasVisibleItems(toolBar);
        }

        private bool HasVisibleItems(IToolBar toolBar)
        {
            foreach (ICommandBarItem item in toolBar.Items)
            {
                if (item.Visible)
                {
                    return true;
                }
            }

            return false;
        }

        private void ClearMenu()
        {
            // Always removes the entry at index 0 until the list is empty, so removal never skips
            // entries as indexes shift. Each removed entry is disposed and its dynamic action is
            // unregistered by Id, so later rebuilds can register the same ids again.
            while (_menu.Items.Count > 0)
            {
                ICommandBarItem item = _menu.Items[0];
                _menu.RemoveAt(0);                
                item.Dispose();
                _window.ActionService.UnregisterDynamicAction(item.Id);
            }
        }

        public IMenu Menu
        {
            get { return _menu; }
        }

        private void _manager_ToolBarRemoved(object sender, ToolBarEventArgs e)
        {
            RefreshMenu(true);
        }

        private void _manager_ToolBarAdded(object sender, ToolBarEventArgs e)
        {
            RefreshMenu(true);
        }

        private void _manager_ToolBarShown(object sender, ToolBarEventArgs e)
        {
            RefreshMenu(true);
        }

        private void _manager_ToolBarHidden(object sender, ToolBarEventArgs e)
        {
            RefreshMenu(true);
        }

        /// <summary>
        /// Menu entry that shows or hides one toolbar. Its id is built from the toolbar id, so
        /// toolbar "Edit" gets the action id "ToggleToolBarAction-Edit". The checked state is
        /// captured from IsShowing when the entry is created.
        /// </summary>
        private class ToggleToolBarAction : AbstractDynamicAction
        {
            private IToolBar _toolBar;

            public ToggleToolBarAction(IToolBar toolBar) : base("ToggleToolBarAction-" + toolBar.Id, toolBar.Name)
            {
                _toolBar = toolBar;
                Checked = toolBar.IsShowing;
                Style = ActionStyle.ToggleButton;
            }

            public override void Execute()
            {
                // Copies the action's current Checked value into the toolbar's Visible property.
                _toolBar.Visible = Checked;
            }
        }
    }
}
