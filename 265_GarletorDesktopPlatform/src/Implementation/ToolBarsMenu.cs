/*
 * Keeps a menu with one toggle entry per toolbar of a toolbar manager, and rebuilds it from
 * scratch whenever the manager reports a toolbar added, removed, shown or hidden, or an update.
 * Each rebuild empties the menu, collects the toolbars worth listing, sorts them by name and adds
 * a ToggleToolBarAction for each. Toggling an entry sets that toolbar's visibility.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class ToolBarsMenu
    {
        private readonly IStudioWindow _window;
        private readonly IMenu _menu;
        private readonly IToolBarManager _manager;

        public ToolBarsMenu(IStudioWindow window, IMenu menu, IToolBarManager manager)
        {
            _window = window;
            _menu = menu;
            _manager = manager;
            _manager.ToolBarHidden += _manager_ToolBarHidden;
            _manager.ToolBarShown += _manager_ToolBarShown;
            _manager.ToolBarAdded += _manager_ToolBarAdded;
            _manager.ToolBarRemoved += _manager_ToolBarRemoved;
            _manager.Updated += _manager_Updated;
            // Passes false, so the command bar is not updated during construction; every event
            // handler passes true to push the rebuilt menu to it.
            RefreshMenu(false);
        }

        void _manager_Updated(object sender, EventArgs e)
        {
            RefreshMenu(true);
        }

        private void RefreshMenu(bool updateCommandBar)
        {
            ClearMenu();
            var toolBars = new List<IToolBar>();
            foreach (var toolBar in _manager)
            {
                if (CanShow(toolBar))
                {
                    toolBars.Add(toolBar);
                }
            }
            // string.CompareTo compares using the current culture, so the names Edit, Debug and
            // View end up in the order Debug, Edit, View.
            toolBars.Sort((t1, t2) => t1.Name.CompareTo(t2.Name));
            foreach (var toolBar in toolBars)
            {
                _menu.Add(new ToggleToolBarAction(toolBar));
            }
            if (updateCommandBar)
            {
                _menu.UpdateCommandBar();
            }
        }

        private bool CanShow(IToolBar toolBar)
        {
            var subToolBar = toolBar as ISubToolBar;
            // A sub-toolbar is listed when it is visible in its parent; any other toolbar only
            // when at least one of its items is visible, so a toolbar with no items is never
            // listed.
            return subToolBar != null ? subToolBar.VisibleInParent : HasVisibleItems(toolBar);
        }

        private bool HasVisibleItems(IToolBar toolBar)
        {
            foreach (var item in toolBar.Items)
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
            // Removes from the front until the menu is empty; each removed action is disposed and
            // its id is unregistered from the window's action service, so ids from earlier
            // rebuilds do not stay registered.
            while (_menu.Items.Count > 0)
            {
                var item = _menu.Items[0];
                _menu.RemoveAt(0);
                item.Dispose();
                _window.ActionService.UnregisterDynamicAction(item.Id);
            }
        }

        public IMenu Menu => _menu;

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

        #region ToggleToolBarAction
        /// <summary>
        /// Menu entry for one toolbar, with the toolbar's name as text and an id made of the prefix
        /// plus the toolbar id, for example ToggleToolBarAction-Standard for id Standard.
        /// </summary>
        private class ToggleToolBarAction : AbstractDynamicAction
        {
            private readonly IToolBar _toolBar;

            public ToggleToolBarAction(IToolBar toolBar)
                : base("ToggleToolBarAction-" + toolBar.Id, toolBar.Name)
            {
                _toolBar = toolBar;
                // The check mark starts from whether the toolbar is showing when the action is
                // built, and each rebuild builds the action again.
                Checked = toolBar.IsShowing;
                Style = ActionStyle.ToggleButton;
            }

            public override void Execute()
            {
                // Copies the action's current Checked state to the toolbar, which shows it when
                // checked and hides it otherwise.
                _toolBar.Visible = Checked;
            }
        }
        #endregion
    }
}
