/*
 * Gives a service context its own view of a shared set of command bars: it holds the top-level
 * ICommandBars and wraps each of its bars (menu, ribbon, application menu, quick access toolbar,
 * status bar, toolbars) in a Sub* object that is built the first time it is read. One
 * VisibleInParent flag is stored here and copied onto every wrapper, both when a wrapper is built
 * and whenever the flag changes, and each change is followed by an update of all bars. Suspending
 * and resuming updates, and UpdatesSuspended, go straight to the top-level bars, so that state is
 * shared with every other sub set. Context menus are made through InternalUIFactory with this
 * object's service context and registered with ContextMenus.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubCommandBars : CommandBars.ISubCommandBars
    {
        /// <summary>
        /// Always the top-level command bars and never another SubCommandBars, because the
        /// constructor flattens chains.
        /// </summary>
        private CommandBars.ICommandBars _parentCommandBars;
        private IServiceContext _serviceContext;
        /// <summary>
        /// Each wrapper field stays null until its property is first read, or, for the toolbar
        /// manager, until SetSubToolBarManager runs. VisibleInParent reaches only the wrappers that
        /// already exist.
        /// </summary>
        private SubMenu _lazySubMenu;
        private SubRibbonApplicationMenu _lazyRibbonApplicationMenu;
        private SubRibbonQuickAccessToolbar _lazyRibbonQuickAccessToolbar;
        private SubRibbon _lazySubRibbon;
        private SubStatusBar _lazySubStatusBar;
        private SubToolBarManager _lazySubToolBarManager;
        /// <summary>
        /// Starts false, so wrappers built before the flag is ever set get false.
        /// </summary>
        private bool _visibleInParent;

        public SubCommandBars(CommandBars.ICommandBars parentCommandBars, IServiceContext serviceContext)
        {
            // A sub set built from another sub set attaches to that set's parent instead. For
            // example, new SubCommandBars(new SubCommandBars(root, a), b) has ParentCommandBars ==
            // root, so there is never more than one level of wrapping.
            var subParentCommandBars = parentCommandBars as SubCommandBars;
            if (subParentCommandBars != null)
            {
                _parentCommandBars = subParentCommandBars.ParentCommandBars;
            }
            else
            {
                _parentCommandBars = parentCommandBars;
            }
            _serviceContext = serviceContext;
        }

        #region ISubCommandBars Members

        public bool VisibleInParent
        {
            get { return _visibleInParent; }
            set
            {
                // A change is passed on only when the value differs; setting the same value does
                // nothing, not even an update.
                if (_visibleInParent != value)
                {
                    _visibleInParent = value;
                    if (_lazySubMenu != null)
                    {
                        _lazySubMenu.VisibleInParent = value;
                    }
                    if (_lazyRibbonApplicationMenu != null)
                    {
                        _lazyRibbonApplicationMenu.VisibleInParent = value;
                    }
                    if (_lazyRibbonQuickAccessToolbar != null)
                    {
                        _lazyRibbonQuickAccessToolbar.VisibleInParent = value;
                    }
                    if (_lazySubRibbon != null)
                    {
                        _lazySubRibbon.VisibleInParent = value;
                    }
                    if (_lazySubStatusBar != null)
                    {
                        _lazySubStatusBar.VisibleInParent = value;
                    }
                    if (_lazySubToolBarManager != null)
                    {
                        _lazySubToolBarManager.VisibleInParent = value;
                    }

                    // Update reads every wrapper property, so this also builds any wrapper not yet
                    // created, and each such wrapper takes the new flag in its getter.
                    Update(false);
                }
            }
        }

        public IServiceContext ServiceContext
        {
            get { return _serviceContext; }
        }

        public CommandBars.IMenu Menu
        {
            get 
            {
                if (_lazySubMenu == null)
                {
                    // Wraps the parent's menu once, and later reads return the same SubMenu. The
                    // flag is copied here because the VisibleInParent setter reaches only wrappers
                    // that already exist.
                    _lazySubMenu = new SubMenu(_parentCommandBars.Menu);
                    _lazySubMenu.VisibleInParent = VisibleInParent;
                }
                return _lazySubMenu; 
            }
        }

        public CommandBars.IRibbon Ribbon
        {
            get 
            {
                if (_lazySubRibbon == null)
                {
                    _lazySubRibbon = new SubRibbon(_parentCommandBars.Ribbon);
                    _lazySubRibbon.VisibleInParent = VisibleInParent;
                }
                return _lazySubRibbon;
            }
        }

        public CommandBars.IRibbonApplicationMenu RibbonApplicationMenu
        {
            get 
            {
                if (_lazyRibbonApplicationMenu == null)
                {
                    _lazyRibbonApplicationMenu = new SubRibbonApplicationMenu(_parentCommandBars.RibbonApplicationMenu);
                    _lazyRibbonApplicationMenu.VisibleInParent = VisibleInParent;
                }
                return _lazyRibbonApplicationMenu; 
            }
        }

        public CommandBars.IRibbonQuickAccessToolbar RibbonQuickAccessToolbar
        {
            get 
            {
                if (_lazyRibbonQuickAccessToolbar == null)
                {
                    _lazyRibbonQuickAccessToolbar = new SubRibbonQuickAccessToolbar(_parentCommandBars.RibbonQuickAccessToolbar);
                    _lazyRibbonQuickAccessToolbar.VisibleInParent = VisibleInParent;
                }
                return _lazyRibbonQuickAccessToolbar;
            }
        }

        public CommandBars.ICommandBar RibbonRightSideTabItemsToolbar
        {
            get 
            {
                // No sub wrapper exists for this toolbar; callers always get null.
                return null;
            }
        }

        public CommandBars.IStatusBar StatusBar
        {
            get
            {
                if (_lazySubStatusBar == null)
                {
                    _lazySubStatusBar = new SubStatusBar(_parentCommandBars.StatusBar);
                    _lazySubStatusBar.VisibleInParent = VisibleInParent;
                }
                return _lazySubStatusBar;
            }
        }

        public CommandBars.IToolBarManager ToolBars
        {
            get 
            {
                if (_lazySubToolBarManager == null)
                {
                    _lazySubToolBarManager = new SubToolBarManager(_parentCommandBars.ToolBars);
                    _lazySubToolBarManager.VisibleInParent = VisibleInParent;
                }
                return _lazySubToolBarManager;
            }
        }

        #endregion

        #region ICommandBars Members

        /// <summary>
        /// Calls UpdateCommandBar on the menu, application menu, quick access toolbar, ribbon and
        /// status bar, and Update on the toolbar manager, in that order, passing force through.
        /// Reading each property creates its wrapper if it is missing.
        /// </summary>
        public void Update(bool force)
        {
            Menu.UpdateCommandBar(force);
            RibbonApplicationMenu.UpdateCommandBar(force);
            RibbonQuickAccessToolbar.UpdateCommandBar(force);
            Ribbon.UpdateCommandBar(force);
            StatusBar.UpdateCommandBar(force);
            ToolBars.Update(force);
        }

        public event EventHandler ResumingUpdates;

        public CommandBars.ISubCommandBars CreateSubCommandBars(IServiceContext serviceContext)
        {           
            // Passing this works because the constructor swaps it for this object's own parent, so
            // the new set is a sibling of this one and not a child.
            return new SubCommandBars(this, serviceContext);
        }

        public CommandBars.IContextMenu CreateContextMenu(string id, System.Windows.Forms.Control sourceControl)
        {
            // The source control is passed on here; the id-only overload below passes null in its
            // place.
            CommandBars.IContextMenu contextMenu = InternalUIFactory.Instance.CreateContextMenu(id, sourceControl, this.ServiceContext);
            // Registered in the same ContextMenus registry that GetContextMenu searches by id.
            ContextMenus.RegisterContextMenu(contextMenu);
            return contextMenu;
        }

        public CommandBars.IContextMenu CreateContextMenu(string id)
        {
            CommandBars.IContextMenu contextMenu = InternalUIFactory.Instance.CreateContextMenu(id, null, this.ServiceContext);
            ContextMenus.RegisterContextMenu(contextMenu);
            return contextMenu;
        }

        public CommandBars.IContextMenu GetContextMenu(string id)
        {
            return ContextMenus.GetContextMenu(id);
        }

        public CommandBars.ICommandBars ParentCommandBars
        {
            get { return _parentCommandBars; }
        }

        #endregion

        /// <summary>
        /// Replaces the cached toolbar manager directly. Unlike the ToolBars getter, it does not
        /// copy VisibleInParent onto the new manager.
        /// </summary>
        internal void SetSubToolBarManager(SubToolBarManager subToolBarManager)
        {
            _lazySubToolBarManager = subToolBarManager;
        }

        #region ISuspendUpdate Members

        public void SuspendUpdates()
        {
            // Suspension is held on the top-level bars, so suspending here also holds back updates
            // for the parent and for every other sub set that shares it.
            _parentCommandBars.SuspendUpdates();
        }

        public bool UpdatesSuspended
        {
            get { return _parentCommandBars.UpdatesSuspended; }
        }

        public void ResumeUpdates()
        {
            _parentCommandBars.ResumeUpdates();
        }

        protected void OnResumingUpdates()
        {
            // Raises ResumingUpdates with this object as sender and empty arguments, and does
            // nothing when no handler is attached.
            if (ResumingUpdates != null)
            {
                ResumingUpdates(this, EventArgs.Empty);
            }
        }


        #endregion
    }
}
