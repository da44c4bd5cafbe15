/*
 * Gives a view or view part its own layer over the window's command bars, so that items it adds
 * show only while it is visible. Each bar wrapper is created on first access around the matching
 * parent bar and starts with the current VisibleInParent. Setting VisibleInParent afterwards
 * passes the new value to every wrapper already made and then updates them all. Context menus are
 * registered in ContextMenus, and update suspension goes straight to the parent bars.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// A view's or view part's share of the window's command bars: items it adds show in the
	/// window's bars only while it is visible in its parent.
	/// </summary>
	public class SubCommandBars : ISubCommandBars
	{
		private readonly ICommandBars _parentCommandBars;
		private readonly IActionService _actionService;
		private readonly IStudioWindow _window;
		private readonly IInternalUIFactory _internalUIFactory;
		/// <summary>
		/// These wrapper fields stay null until their getter runs; Update reads every getter, so
		/// after any Update all of them exist.
		/// </summary>
		private SubRibbon _lazySubRibbon;
		private SubRibbonApplicationMenu _lazyRibbonApplicationMenu;
		private SubRibbonQuickAccessToolbar _lazyRibbonQuickAccessToolbar;
		private SubCommandBar _lazyRibbonRightSideTabItemsToolbar;
		private SubStatusBar _lazySubStatusBar;
		private SubToolBarManager _lazySubToolBarManager;
		/// <summary>
		/// Starts false, so wrappers made before the owner is first shown start hidden.
		/// </summary>
		private bool _visibleInParent;

		public SubCommandBars(ICommandBars parentCommandBars, IActionService actionService, IStudioWindow window, IInternalUIFactory internalUIFactory)
		{
			// A sub of a sub wraps the top-level bars directly, so forwarding never goes through
			// more than one wrapper layer.
			_parentCommandBars = parentCommandBars is SubCommandBars subParent ? subParent.ParentCommandBars : parentCommandBars;
			_actionService = actionService;
			_window = window;
			_internalUIFactory = internalUIFactory;
		}

		public ICommandBars ParentCommandBars => _parentCommandBars;

		public bool VisibleInParent
		{
			get => _visibleInParent;
			set
			{
				// Returning early on an unchanged value keeps repeated sets from running a full
				// Update.
				if (_visibleInParent == value)
				{
					return;
				}

				_visibleInParent = value;
				if (_lazySubRibbon != null) _lazySubRibbon.VisibleInParent = value;
				if (_lazyRibbonApplicationMenu != null) _lazyRibbonApplicationMenu.VisibleInParent = value;
				if (_lazyRibbonQuickAccessToolbar != null) _lazyRibbonQuickAccessToolbar.VisibleInParent = value;
				if (_lazyRibbonRightSideTabItemsToolbar != null) _lazyRibbonRightSideTabItemsToolbar.VisibleInParent = value;
				if (_lazySubStatusBar != null) _lazySubStatusBar.VisibleInParent = value;
				if (_lazySubToolBarManager != null) _lazySubToolBarManager.VisibleInParent = value;

				// Reading the getters inside Update also creates any wrapper not yet made, already
				// carrying the new value.
				Update(false);
			}
		}

		public IRibbon Ribbon
		{
			get
			{
				if (_lazySubRibbon == null)
				{
					_lazySubRibbon = new SubRibbon(_parentCommandBars.Ribbon, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazySubRibbon;
			}
		}

		public IRibbonApplicationMenu RibbonApplicationMenu
		{
			get
			{
				if (_lazyRibbonApplicationMenu == null)
				{
					_lazyRibbonApplicationMenu = new SubRibbonApplicationMenu(_parentCommandBars.RibbonApplicationMenu, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazyRibbonApplicationMenu;
			}
		}

		public IRibbonQuickAccessToolbar RibbonQuickAccessToolbar
		{
			get
			{
				if (_lazyRibbonQuickAccessToolbar == null)
				{
					_lazyRibbonQuickAccessToolbar = new SubRibbonQuickAccessToolbar(_parentCommandBars.RibbonQuickAccessToolbar, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazyRibbonQuickAccessToolbar;
			}
		}

		public ICommandBar RibbonRightSideTabItemsToolbar
		{
			get
			{
				// The parent may have no right-side toolbar; then this returns null and tries
				// again on every access, which is why Update calls it with ?.
				if (_lazyRibbonRightSideTabItemsToolbar == null && _parentCommandBars.RibbonRightSideTabItemsToolbar != null)
				{
					_lazyRibbonRightSideTabItemsToolbar = new SubCommandBar(_parentCommandBars.RibbonRightSideTabItemsToolbar, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazyRibbonRightSideTabItemsToolbar;
			}
		}

		public IStatusBar StatusBar
		{
			get
			{
				if (_lazySubStatusBar == null)
				{
					_lazySubStatusBar = new SubStatusBar(_parentCommandBars.StatusBar, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazySubStatusBar;
			}
		}

		public IToolBarManager ToolBars
		{
			get
			{
				if (_lazySubToolBarManager == null)
				{
					_lazySubToolBarManager = new SubToolBarManager(_parentCommandBars.ToolBars, _actionService) { VisibleInParent = VisibleInParent };
				}
				return _lazySubToolBarManager;
			}
		}

		/// <summary>
		/// A view part with a toolbar of its own gets it through this manager.
		/// </summary>
		internal void SetSubToolBarManager(SubToolBarManager subToolBarManager)
		{
			// The given manager replaces the lazily made one and takes this instance's current
			// visibility, so it is shown and hidden with the other bars.
			_lazySubToolBarManager = subToolBarManager;
			_lazySubToolBarManager.VisibleInParent = VisibleInParent;
		}

		public void Update(bool force)
		{
			// Each getter here may create its wrapper first, so the order only decides which bar
			// is refreshed first.
			Ribbon.UpdateCommandBar(force);
			RibbonApplicationMenu.UpdateCommandBar(force);
			RibbonQuickAccessToolbar.UpdateCommandBar(force);
			RibbonRightSideTabItemsToolbar?.UpdateCommandBar(force);
			StatusBar.UpdateCommandBar(force);
			ToolBars.Update(force);
		}

		public ISubCommandBars CreateSubCommandBars()
		{
			// Passing this is fine because the constructor unwraps a SubCommandBars parent to its
			// top-level bars.
			return new SubCommandBars(this, _actionService, _window, _internalUIFactory);
		}

		public IContextMenu CreateContextMenu(string id, Control sourceControl)
		{
			var contextMenu = _internalUIFactory.CreateContextMenu(_window, id, sourceControl);
			// The menu is made for the window, not for this layer, and is registered so
			// GetContextMenu can find it by id.
			ContextMenus.RegisterContextMenu(contextMenu);
			return contextMenu;
		}

		public IContextMenu CreateContextMenu(string id)
		{
			return CreateContextMenu(id, null);
		}

		public IContextMenu GetContextMenu(string id)
		{
			return ContextMenus.GetContextMenu(id);
		}

		#region ISuspendUpdate

		public event EventHandler ResumingUpdates
		{
			// Handlers attach to the parent's event, so they run when the window's bars resume,
			// whoever suspended them.
			add => _parentCommandBars.ResumingUpdates += value;
			remove => _parentCommandBars.ResumingUpdates -= value;
		}

		public void SuspendUpdates()
		{
			// Suspending here suspends the parent's bars, so every other layer over the same
			// window is suspended too.
			_parentCommandBars.SuspendUpdates();
		}

		public bool UpdatesSuspended => _parentCommandBars.UpdatesSuspended;

		public void ResumeUpdates()
		{
			_parentCommandBars.ResumeUpdates();
		}

		#endregion
	}
}
