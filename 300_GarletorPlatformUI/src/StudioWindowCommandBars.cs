/*
 * Wraps one Infragistics toolbars manager and a status bar in the platform's command bar objects
 * (ribbon, application menu, quick access toolbar, ribbon tab item toolbar, toolbars and status
 * bar) and exposes them through ICommandBars. Update passes a refresh request to each of these
 * objects in turn. Context menus are built on the same toolbars manager and registered with
 * ContextMenus, which GetContextMenu reads back by id. SuspendUpdates and ResumeUpdates nest
 * through a counter, so only the outermost pair calls BeginUpdate and EndUpdate on the manager.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using ICommandBar = Garletor.Desktop.Platform.CommandBars.ICommandBar;

namespace Garletor.Platform.UI
{
    internal class StudioWindowCommandBars : ICommandBars, ISuspendUpdate, IDisposable
    {
        private readonly IStudioWindow _window;
        private readonly IActionService _actionService;
        private readonly IInternalUIFactory _internalUIFactory;

        private readonly IgRibbon _ribbon;
        private readonly IgRibbonApplicationMenu _ribbonApplicationMenu;
        private readonly IgRibbonQuickAccessToolbar _ribbonQuickAccessToolbar;
        private readonly IgCommandBar _ribbonRightSideTabItemsToolbar;
        private readonly IgStatusBar _statusBar;
        private readonly IgToolBarManager _toolBarManager;
        /// <summary>
        /// Nesting depth of SuspendUpdates calls. Zero means updates run normally, and any value
        /// above zero means they are suspended.
        /// </summary>
        private int _suspendUpdateCount;
        private readonly UltraToolbarsManager _ultraToolbarsManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public StudioWindowCommandBars(IStudioWindow window, IActionService actionService, IInternalUIFactory internalUIFactory,
            UltraToolbarsManager ultraToolbarsManager, UltraToolbarsDockArea defaultDockArea, UltraStatusBar statusBar)
        {
            _window = window;
            _actionService = actionService;
            _internalUIFactory = internalUIFactory;
            _ultraToolbarsManager = ultraToolbarsManager;

            // The ribbon, application menu, quick access toolbar and tab item toolbar wrappers all
            // wrap parts of the one Ribbon of _ultraToolbarsManager, and each wrapper gets its own
            // id string.
            _ribbon = new IgRibbon(window, "ribbon", _ultraToolbarsManager.Ribbon, defaultDockArea);
            _ribbonApplicationMenu = new IgRibbonApplicationMenu(window, "ribbonApplicationMenu", _ultraToolbarsManager.Ribbon.ApplicationMenu2010, internalUIFactory);
            _ribbonQuickAccessToolbar = new IgRibbonQuickAccessToolbar(window, "ribbonQuickAccessToolbar", _ultraToolbarsManager.Ribbon.QuickAccessToolbar);
            // Wraps only the Tools collection of the ribbon's TabItemToolbar, so this bar holds
            // the tools shown beside the ribbon tabs.
            _ribbonRightSideTabItemsToolbar = new IgCommandBar(window, "ribbonRightSideTabItemsToolbar", _ultraToolbarsManager.Ribbon.TabItemToolbar.Tools);
            _toolBarManager = new IgToolBarManager(window, _ultraToolbarsManager);
            _statusBar = new IgStatusBar(window, statusBar);
        }

        #region ICommandBars Members

        /// <summary>
        /// Get the Ribbon.
        /// </summary>
        public Garletor.Desktop.Platform.CommandBars.IRibbon Ribbon
        {
            get { return _ribbon; }
        }

        /// <summary>
        /// Get the Ribbon Application Menu.
        /// </summary>
        public Garletor.Desktop.Platform.CommandBars.IRibbonApplicationMenu RibbonApplicationMenu
        {
            get { return _ribbonApplicationMenu; }
        }

        /// <summary>
        /// Get the Ribbon Quick Access Toolbar.
        /// </summary>
        public Garletor.Desktop.Platform.CommandBars.IRibbonQuickAccessToolbar RibbonQuickAccessToolbar
        {
            get { return _ribbonQuickAccessToolbar; }
        }

        /// <summary>
        /// Get the Ribbon righ side tab items toolbar
        /// </summary>
        public ICommandBar RibbonRightSideTabItemsToolbar
        {
            get { return _ribbonRightSideTabItemsToolbar; }
        }

        /// <summary>
        /// Get the Status Bar.
        /// </summary>
        public IStatusBar StatusBar
        {
            get { return _statusBar; }
        }

        /// <summary>
        /// Get the toolbars
        /// </summary>
        public IToolBarManager ToolBars
        {
            get { return _toolBarManager; }
        }

        /// <summary>
        /// Update the command bar
        /// </summary>
        /// <param name="force">Refresh even if the context hasn't changed</param>
        public void Update(bool force)
        {
            // Passes force unchanged to every bar. The toolbar manager is refreshed through
            // Update, while the other bars use UpdateCommandBar.
            Ribbon.UpdateCommandBar(force);
            RibbonApplicationMenu.UpdateCommandBar(force);
            RibbonQuickAccessToolbar.UpdateCommandBar(force);
            RibbonRightSideTabItemsToolbar.UpdateCommandBar(force);
            StatusBar.UpdateCommandBar(force);
            ToolBars.Update(force);
        }

        /// <summary>
        /// Create a sub command bars
        /// </summary>
        public ISubCommandBars CreateSubCommandBars()
        {
            // Passes this instance as the parent, so the sub command bars are tied to this
            // window's bars.
            return new SubCommandBars(this, _actionService, _window, _internalUIFactory);
        }

        /// <summary>
        /// Create a context menu
        /// </summary>
        public IContextMenu CreateContextMenu(string id, Control sourceControl)
        {
            // The menu is registered before it is returned, so GetContextMenu(id) can find it at
            // once.
            var value = new IgContextMenu(_window, id, _ultraToolbarsManager, sourceControl);
            ContextMenus.RegisterContextMenu(value);
            return value;
        }

        public IContextMenu CreateContextMenu(string id)
        {
            // Same as the overload above but with no source control, which passes null to
            // IgContextMenu.
            var value = new IgContextMenu(_window, id, _ultraToolbarsManager, null);
            ContextMenus.RegisterContextMenu(value);
            return value;
        }

        /// <summary>
        /// Gets a named context menu.
        /// </summary>
        public IContextMenu GetContextMenu(string id)
        {
            // Reads from the ContextMenus registry, which both CreateContextMenu overloads fill.
            return ContextMenus.GetContextMenu(id);
        }

        public event EventHandler ResumingUpdates;


        /// <summary>
        /// Suspend updates to this control and it's children to avoid perfomance downgrades.
        /// Will need to call ResumeUpdates as soon as possible to get back the normal updates.
        /// </summary>
        public void SuspendUpdates()
        {
            // Only the first call starts a manager update. For example, two calls in a row raise
            // the count from 0 to 2 but call BeginUpdate once.
            if (_suspendUpdateCount == 0)
            {
                _ultraToolbarsManager.BeginUpdate();
            }

            _suspendUpdateCount++;
        }

        public bool UpdatesSuspended
        {
            get { return _suspendUpdateCount > 0; }
        }

        /// <summary>
        /// Resume updates to this control and its children.
        /// </summary>
        public void ResumeUpdates()
        {
            // Calls made when nothing is suspended do nothing, so the count never drops below zero
            // and EndUpdate is never called without a matching BeginUpdate.
            if (_suspendUpdateCount > 0)
            {
                _suspendUpdateCount--;
                // Work runs only when the outermost suspension ends. With a count of 2, the first
                // call just lowers it to 1.
                if (_suspendUpdateCount == 0)
                {
                    // Handlers run, and then the non-forced refresh runs, before EndUpdate is
                    // called. This means their changes are made while the manager is still in its
                    // update.
                    ResumingUpdates?.Invoke(this, EventArgs.Empty);
                    Update(false);
                    _ultraToolbarsManager.EndUpdate();
                }
            }
        }

        public void Dispose()
        {
            // Disposes the ribbon, application menu and quick access toolbar wrappers, skipping
            // any that are null.
            _ribbon?.Dispose();
            _ribbonApplicationMenu?.Dispose();
            _ribbonQuickAccessToolbar?.Dispose();

            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
