/*
 * Backs a context menu with an Infragistics PopupMenuTool registered on the toolbars manager; the
 * base command bar manages the popup's tool collection. The menu opens either through a Show call
 * or through a ContextMenuHandler attached to the source control. Both paths run OnShowing, which
 * adds registered extensions on the first showing, updates the bar and lets Showing subscribers
 * cancel. ShowInternal then updates the bar again and opens the popup only if it holds tools.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgContextMenu : IgCommandBar, IContextMenu
    {

        private readonly UltraToolbarsManager _ultraToolbarsManager;
        private Control _sourceControl;
        private readonly PopupMenuTool _nativeContextMenu;
        private bool _hasAddedExtensions;
        private IConditionInitializer _lazyConditionInitializer;
        private ContextMenuHandler _handler;

        #region Constructors and destructor
        public IgContextMenu(IStudioWindow window,
                             string id,
                             UltraToolbarsManager ultraToolbarsManager,
                             Control sourceControl,
                             IServiceContext serviceContext)
            : base(window, id, new PopupMenuTool(id).Tools)
        {
            _ultraToolbarsManager = ultraToolbarsManager;
            _sourceControl = sourceControl;
            ServiceContext = serviceContext;

            // The base was built from new PopupMenuTool(id).Tools, so that collection's Owner is
            // the popup, and the cast recovers it.
            _nativeContextMenu = (PopupMenuTool) Tools.Owner;

            _ultraToolbarsManager.Tools.Add(_nativeContextMenu);

            if (_sourceControl != null)
            {
                _handler = new ContextMenuHandler(_sourceControl);
                _handler.ShowContextMenu += _handler_ShowContextMenu;
            }
        }
        #endregion

        #region Public methods

        public event CancelEventHandler<ContextMenuShowingEventArgs> Showing;

        public Control SourceControl
        {
            get { return _sourceControl; }
            set
            {
                // Unsubscribing the old handler stops the previous control from opening this menu.
                if (_sourceControl != null)
                {
                    _handler.ShowContextMenu -= _handler_ShowContextMenu;
                }

                _sourceControl = value;

                if (_sourceControl != null)
                {
                    _handler = new ContextMenuHandler(_sourceControl);
                    _handler.ShowContextMenu += _handler_ShowContextMenu;
                }
            }
        }


        public IServiceContext ServiceContext { get; }

        public IConditionInitializer ConditionInitializer
        {
            get
            {
                // Created on first access and reused afterwards.
                return _lazyConditionInitializer ?? (_lazyConditionInitializer = new ContextMenuConditionInitializer(this));
            }
        }

        public void Show()
        {
            // Opens at the current cursor position.
            Show(Control.MousePosition);
        }

        public void Show(Point screenPoint)
        {
            var args = new ContextMenuShowingEventArgs(screenPoint, false);
            if (OnShowing(args))
            {
                // args.Location is used rather than screenPoint, so a Showing subscriber can move
                // the menu.
                ShowInternal(args.Location);
            }
        }
        #endregion

        #region Protected methods

        protected virtual bool OnShowing(ContextMenuShowingEventArgs e)
        {
            if (!_hasAddedExtensions)
            {
                // Extensions are added on the first showing rather than in the constructor, and
                // the flag keeps them from being added twice.
                Implementation.CommandBars.Extensions.CommandBarExtensionRegistry.AddContextMenuExtensions(this);
                _hasAddedExtensions = true;
            }

            // Called with false here before subscribers run, and with true again in ShowInternal
            // just before the popup opens.
            UpdateCommandBar(false);

            if (Showing != null)
            {
                Showing(this, e);

                // With no subscribers, the method falls through and returns true.
                return !e.Cancel;
            }

            return true;
        }

        private void _handler_ShowContextMenu(object sender, ContextMenuShowingEventArgs e)
        {
            if (OnShowing(e))
            {
                ShowInternal(e.Location);
            }
        }
        #endregion

        #region Private methods

        private void ShowInternal(Point screenPoint)
        {
            UpdateCommandBar(true);

            // If the update leaves no tools, nothing is shown.
            if (_nativeContextMenu.Tools.Count > 0)
            {
                _nativeContextMenu.ShowPopup(screenPoint);
            }
        }

        /// <summary>
        /// Supplies the menu's ServiceContext to the AbstractConditionInitializer base.
        /// </summary>
        private class ContextMenuConditionInitializer : AbstractConditionInitializer
        {
            private readonly IContextMenu _contextMenu;

            public ContextMenuConditionInitializer(IContextMenu contextMenu)
            {
                _contextMenu = contextMenu;
            }

            protected override IServiceContext GetServiceContext()
            {
                return _contextMenu.ServiceContext;
            }
        }
        #endregion
    }
}
