/*
 * Wraps one Infragistics toolbars manager and one status bar in the platform's command-bar
 * interfaces: the constructor builds a wrapper for the main menu, ribbon, ribbon application menu,
 * quick access toolbar, ribbon right-side tab items, toolbar collection and status bar, each bound
 * to the same window. Update refreshes all of them in that order. SuspendUpdates and ResumeUpdates
 * nest through a counter, so the manager's BeginUpdate and EndUpdate run once per outermost pair,
 * and the last resume raises ResumingUpdates before a non-forced refresh. Context menus created
 * here are registered with ContextMenus so GetContextMenu can find them by id.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class StudioWindowCommandBars : ICommandBars, ISuspendUpdate
	{
		#region Fields

		IStudioWindow m_Window;
		IgMainMenu m_Menu;
		IgRibbon m_Ribbon;
		IgRibbonApplicationMenu m_RibbonApplicationMenu;
		IgRibbonQuickAccessToolbar m_RibbonQuickAccessToolbar;
		IgCommandBar m_RibbonRightSideTabItemsToolbar;
		IgStatusBar m_StatusBar;
		IgToolBarManager m_ToolBarManager;
        /// <summary>
        /// Nesting depth of SuspendUpdates calls; zero means updates are live, and it never drops
        /// below zero because ResumeUpdates ignores unmatched calls.
        /// </summary>
        int m_SuspendUpdateCount = 0;

        UltraToolbarsManager m_UltraToolbarsManager;

		#endregion Fields

		#region Constructors (1)

		public StudioWindowCommandBars(IStudioWindow window, UltraToolbarsManager ultraToolbarsManager, UltraToolbarsDockArea defaultDockArea, UltraStatusBar statusBar)
		{
			m_Window = window;

            m_UltraToolbarsManager = ultraToolbarsManager;

            m_Menu = new IgMainMenu(window,
								    "window",
                                    m_UltraToolbarsManager.Toolbars["_mainMenu"]);

            m_Ribbon = new IgRibbon(window,
                                    "ribbon",
                                    m_UltraToolbarsManager.Ribbon,
                                    defaultDockArea);

            m_RibbonApplicationMenu = new IgRibbonApplicationMenu(window,
                                                                  "ribbonApplicationMenu", m_UltraToolbarsManager.Ribbon.ApplicationMenu2010);

            m_RibbonQuickAccessToolbar = new IgRibbonQuickAccessToolbar(  window,
                                                                            "ribbonQuickAccessToolbar",
                                                                            m_UltraToolbarsManager.Ribbon.QuickAccessToolbar);

            // Ribbon Right Side Tabs
            m_RibbonRightSideTabItemsToolbar = new IgCommandBar(
                                                      window,
                                                      "ribbonRightSideTabItemsToolbar",
                                                      m_UltraToolbarsManager.Ribbon.TabItemToolbar.Tools);

            m_ToolBarManager = new IgToolBarManager(window, m_UltraToolbarsManager);

            m_StatusBar = new IgStatusBar(window, statusBar);
		}

		#endregion Constructors

		#region Properties

		public IMenu Menu
		{
			get
			{
				return m_Menu;
			}
		}

		public IRibbon Ribbon
		{
			get
			{
				return m_Ribbon;
			}
		}

		public IRibbonApplicationMenu RibbonApplicationMenu
		{
			get
			{
				return m_RibbonApplicationMenu;
			}
		}

		public IRibbonQuickAccessToolbar RibbonQuickAccessToolbar
		{
			get
			{
				return m_RibbonQuickAccessToolbar;
			}
		}

		public ICommandBar RibbonRightSideTabItemsToolbar
		{
			get
			{
				return m_RibbonRightSideTabItemsToolbar;
			}
		}

		public IStatusBar StatusBar
		{
			get
			{
				return m_StatusBar;
			}
		}

		public IToolBarManager ToolBars
		{
			get
			{
				return m_ToolBarManager;
			}
		}

		public IServiceContext ServiceContext
		{
			// Read from the window on every get rather than cached in a field.
			get { return m_Window.ServiceContext; }
		}

		#endregion Properties

		#region Methods

		public void Update(bool force)
		{
            // Every wrapper gets the same force flag; the toolbar collection is refreshed last,
            // through Update rather than UpdateCommandBar.
            Menu.UpdateCommandBar(force);
            Ribbon.UpdateCommandBar(force);
            RibbonApplicationMenu.UpdateCommandBar(force);
            RibbonQuickAccessToolbar.UpdateCommandBar(force);
            RibbonRightSideTabItemsToolbar.UpdateCommandBar(force);
            StatusBar.UpdateCommandBar(force);
            ToolBars.Update(force);
        }

		/// <summary>
		/// Create new instance of SubCommandBars which is a container of sub command bars
		/// </summary>
		/// <param name="serviceContext">
		/// The service context to use for the sub command bars
		/// </param>
		/// <returns>
		/// A new SubCommandBars instance
		/// </returns>
		public ISubCommandBars CreateSubCommandBars(IServiceContext serviceContext)
		{
            return new SubCommandBars(this, serviceContext);
        }

        public IContextMenu CreateContextMenu(string id, Control sourceControl)
        {
            // Both overloads share the manager and this window's service context; the menu is
            // registered under its id before it is returned, so GetContextMenu(id) can return it
            // afterwards.
            IContextMenu contextMenu = new IgContextMenu(m_Window, id, m_UltraToolbarsManager, sourceControl, ServiceContext);
            ContextMenus.RegisterContextMenu(contextMenu);
            return contextMenu;
        }

        public IContextMenu CreateContextMenu(string id)
        {
            // Same as the overload above, but with a null source control.
            IContextMenu contextMenu = new IgContextMenu(m_Window, id, m_UltraToolbarsManager, null, ServiceContext);
            ContextMenus.RegisterContextMenu(contextMenu);
            return contextMenu;
        }

        public IContextMenu GetContextMenu(string id)
        {
            return ContextMenus.GetContextMenu(id);
        }

        public event EventHandler ResumingUpdates;
        public void SuspendUpdates()
        {
            // Only the outermost suspend starts a BeginUpdate; for example, two calls leave the
            // count at 2 with a single BeginUpdate outstanding.
            if (m_SuspendUpdateCount == 0)
            {
                m_UltraToolbarsManager.BeginUpdate();
            }
            m_SuspendUpdateCount++;
        }

        public bool UpdatesSuspended
        {
            get { return m_SuspendUpdateCount > 0; }
        }

        public void ResumeUpdates()
        {
            if (m_SuspendUpdateCount > 0)
            {
                m_SuspendUpdateCount--;
                // Reaching zero means the outermost pair has closed: ResumingUpdates handlers run
                // while the manager is still inside its update batch, then all bars refresh
                // without force, and only after that is EndUpdate called, so those changes are
                // made before the batch ends.
                if (m_SuspendUpdateCount == 0)
                {
                    if (ResumingUpdates != null)
                    {
                        ResumingUpdates(this, EventArgs.Empty);
                    }
                    Update(false);
                    m_UltraToolbarsManager.EndUpdate();
                }
            }
        }

        #endregion Methods
    }
}
