/*
 * Wraps an Infragistics popup tool as a context menu that opens either on request or when the
 * attached control's ContextMenuHandler raises ShowContextMenu. Both paths go through OnShowing
 * and then ShowInternal. OnShowing adds the registered extensions the first time, refreshes the
 * items and lets Showing subscribers cancel or move the menu. ShowInternal refreshes again and
 * pops the menu up only if it has tools.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgContextMenu : IgCommandBar, IContextMenu
	{
		private UltraToolbarsManager _ultraToolbarsManager;
		private Control _sourceControl;
		private IServiceContext _serviceContext;
		private PopupMenuTool _nativeContextMenu;
		private bool _hasAddedExtensions;
		private IConditionInitializer _lazyConditionInitializer;
		private ContextMenuHandler _handler;

		public IgContextMenu( IStudioWindow window, string id,
							 UltraToolbarsManager ultraToolbarsManager, Control sourceControl, IServiceContext serviceContext )
			: base( window, id, new PopupMenuTool( id ).Tools )
		{
			_ultraToolbarsManager = ultraToolbarsManager;
			_sourceControl = sourceControl;
			_serviceContext = serviceContext;
			// The popup tool created in the base call is reached again through its tool
			// collection's owner and registered with the toolbars manager.
			_nativeContextMenu = (PopupMenuTool)Tools.Owner;
			_ultraToolbarsManager.Tools.Add( _nativeContextMenu );

			// With a null source control the menu opens only through Show.
			if ( _sourceControl != null )
			{
				_handler = new ContextMenuHandler( _sourceControl );
				_handler.ShowContextMenu += _handler_ShowContextMenu;
			}
		}

		public event CancelEventHandler<ContextMenuShowingEventArgs> Showing;

		#region IContextMenu Members

		public Control SourceControl
		{
			get { return _sourceControl; }

			set
			{
				// The old handler is detached before one is built for the new control; a null
				// value leaves no handler attached.
				if ( _sourceControl != null )
				{
					_handler.ShowContextMenu -= _handler_ShowContextMenu;
				}
				_sourceControl = value;
				if ( _sourceControl != null )
				{
					_handler = new ContextMenuHandler( _sourceControl );
					_handler.ShowContextMenu += _handler_ShowContextMenu;
				}
			}
		}

		public IServiceContext ServiceContext
		{
			get { return _serviceContext; }
		}

		public IConditionInitializer ConditionInitializer
		{
			get
			{
				if ( _lazyConditionInitializer == null )
				{
					_lazyConditionInitializer = new ContextMenuConditionInitializer( this );
				}

				return _lazyConditionInitializer;
			}
		}

		public void Show()
		{
			// Opens at the current mouse position, in screen coordinates.
			Show( Control.MousePosition );
		}

		public void Show( Point screenPoint )
		{
			ContextMenuShowingEventArgs args = new ContextMenuShowingEventArgs( screenPoint, false );
			if ( OnShowing( args ) )
			{
				// Uses args.Location rather than screenPoint, so a Showing handler can move the
				// menu.
				ShowInternal( args.Location );
			}
		}

		protected virtual bool OnShowing( ContextMenuShowingEventArgs e )
		{
			// Extensions are added once, on the first showing, not at construction.
			if ( !_hasAddedExtensions )
			{
				CommandBarExtensionRegistry.AddContextMenuExtensions( this );
				_hasAddedExtensions = true;
			}

			UpdateCommandBar( false );

			if ( Showing != null )
			{
				Showing( this, e );
				// A subscriber that sets Cancel stops the menu; with no subscribers it always
				// shows.
				return !e.Cancel;
			}

			return true;
		}

		#endregion

		private void _handler_ShowContextMenu( object sender, ContextMenuShowingEventArgs e )
		{
			if ( OnShowing( e ) )
			{
				ShowInternal( e.Location );
			}
		}

		private void ShowInternal( Point screenPoint )
		{
			UpdateCommandBar( true );
			// If no tools remain after the update, the menu is not shown.
			if ( _nativeContextMenu.Tools.Count > 0 )
			{
				_nativeContextMenu.ShowPopup( screenPoint );
			}
		}

		private class ContextMenuConditionInitializer : AbstractConditionInitializer
		{
			private IContextMenu _contextMenu;

			public ContextMenuConditionInitializer( IContextMenu contextMenu )
			{
				_contextMenu = contextMenu;
			}

			protected override IServiceContext GetServiceContext()
			{
				return _contextMenu.ServiceContext;
			}
		}
	}
}
