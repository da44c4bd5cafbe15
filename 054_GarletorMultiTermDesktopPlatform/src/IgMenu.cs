/*
 * Builds a submenu as an Infragistics popup tool on demand and keeps it in step with its items.
 * Create builds the native tool the first time, or again after it was disposed, and registers it
 * with the toolbars manager. It then points the inherited tool collection at the tool and inserts
 * it at the requested position. The text, icon and visibility setters mark this menu and its
 * parent for update, and opening the dropdown raises Showing and refreshes the items.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgMenu : IgCommandBar, IMenu
	{
		private String _text;
		private Icon _icon;
		private ICommandBar _parent;
		private PopupMenuTool _menu;
		private bool _visible = true;
		private bool _enabled = true;

		public IgMenu( IStudioWindow window, String id, String text, Icon icon )
			: base( window, id )
		{
			_text = text;
			_icon = icon;
		}

		public event EventHandler Showing;

		#region IMenu Members

		public String Text
		{
			get { return _text; }

			set
			{
				_text = value;
				MarkUpdateRequired();
			}
		}

		public Icon Icon
		{
			get { return _icon; }

			set
			{
				_icon = value;
				MarkUpdateRequired();
			}
		}

		public bool IsDynamic
		{
			get { return false; }
		}

		#endregion

		#region ICommandBarItem Members

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
			}
		}

		public bool Visible
		{
			get
			{
				// False when switched off or when no visible non-separator item remains, in which
				// case Create adds nothing.
				if ( !_visible )
				{
					return false;
				}

				System.Collections.Generic.List<ICommandBarItem> actualItems = GetActualItems();

				foreach ( ICommandBarItem cbe in actualItems )
				{
					if ( cbe.Visible && !AbstractCommandBar.IsCommandBarSeparator( cbe ) )
					{
						return true;
					}
				}

				return false;
			}
			set
			{
				_visible = value;
				MarkUpdateRequired();
			}
		}

		#endregion

		#region ICommandBar Members

		public ICommandBar Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		#endregion

		public void Create( INativeCommandBarItemCollection nativeCommandBarItemCollection, int index )
		{
			if ( Visible )
			{
				// The cast requires the collection's native command bar to be the toolbars
				// manager, whose Tools receives the new tool.
				UltraToolbarsManager parent = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;

				// An undisposed tool is reused, so repeated Create calls only reinsert it, and the
				// dropdown handler is attached once per native tool.
				if ( _menu == null || _menu.Disposed )
				{
					_menu = new PopupMenuTool( Id );
					_menu.BeforeToolDropdown += _menu_BeforeToolDropdown;

					_menu.SharedProps.Caption = _text;
					// Parent must be set before Create, because its Id is read here.
					IgUtil.SetHoverBackgroundColor( _menu, null, Parent.Id );

					if ( _icon != null )
					{
						// The icon becomes a 32 by 32 bitmap for large appearances and a 16 by 16
						// bitmap for small ones; with no icon the tool shows text only.
						_menu.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap( _icon, 32, 32 );
						_menu.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap( _icon, 16, 16 );
					}

					_menu.SharedProps.DisplayStyle = _icon == null
						? ToolDisplayStyle.TextOnlyAlways
						: ToolDisplayStyle.ImageAndText;

					parent.Tools.Add( _menu );

					// From here on, the inherited item operations work on the popup tool's own
					// collection.
					Tools = _menu.Tools;

					OnMenuCreated( _menu );
				}

				// An index of -1 appends at the end; any other value inserts at that position.
				if ( index != -1 )
				{
					nativeCommandBarItemCollection.Insert( index, _menu );
				}
				else
				{
					nativeCommandBarItemCollection.Add( _menu );
				}

				UpdateCommandBar( true );
			}
		}

		private void _menu_BeforeToolDropdown( object sender, BeforeToolDropdownEventArgs e )
		{
			// Items are refreshed before the dropdown only when Showing has subscribers.
			if ( Showing != null )
			{
				Showing( this, EventArgs.Empty );

				UpdateCommandBar( false );
			}
		}

		public void Dispose()
		{
			if ( _menu != null )
			{
				// Images are detached before the tool is disposed, and then each item is disposed
				// as well.
				if ( _menu.SharedProps.AppearancesLarge != null && _menu.SharedProps.AppearancesLarge.Appearance.Image != null )
				{
					_menu.SharedProps.AppearancesLarge.Appearance.Image = null;
				}

				if ( _menu.SharedProps.AppearancesSmall != null && _menu.SharedProps.AppearancesSmall.Appearance.Image != null )
				{
					_menu.SharedProps.AppearancesSmall.Appearance.Image = null;
				}

				_menu.Dispose();
				_menu = null;
			}

			System.Collections.Generic.List<ICommandBarItem> actualItems = GetActualItems();

			foreach ( ICommandBarItem cbe in actualItems )
			{
				cbe.Dispose();
			}
		}

		public override bool UpdateRequired
		{
			get { return base.UpdateRequired; }
		}

		public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();

			// NB: need to mark up the hierarchy otherwise the menu won't be changed
			if ( Parent != null ) Parent.MarkUpdateRequired();
		}

		public override ICommandBarAction CreateCommandBarAction( string actionId )
		{
			// A null or empty id is rejected; the action is looked up through the window's action
			// service.
			Validation.NotNullOrEmpty( actionId, "actionId" );

			IAction action = Window.ActionService.GetAction( actionId );

			return InternalUIFactory.Instance.CreateCommandBarAction( Window, action );
		}

		/// <summary>
		/// Called once for each newly built native tool, after it is registered and before it is
		/// inserted.
		/// </summary>
		protected internal virtual void OnMenuCreated( PopupMenuTool menu )
		{
		}

		#region IRibbonCustomizationItem Members
		CustomizationType? IRibbonCustomizationItem.CustomizationType
		{
			get { return base.CustomizationType; }
			set { base.CustomizationType = value; }
		}

		bool? IRibbonCustomizationItem.IsCustomItem
		{
			get { return base.IsCustomItem; }
			set { base.IsCustomItem = value; }
		}
		#endregion
	}
}
