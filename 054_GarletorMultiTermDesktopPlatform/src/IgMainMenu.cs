/*
 * Adapts an existing Infragistics toolbar into the top-level menu by reusing the toolbar's tool
 * collection instead of building a popup tool. Text and icon are fixed, the menu has no parent,
 * and visibility is derived from its items.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgMainMenu : IgCommandBar, IMenu
	{
		private UltraToolbar _nativeMenu;
		private bool _visible = true;
		private bool _enabled = true;

		public IgMainMenu( IStudioWindow window, string id, UltraToolbar nativeMenu )
			: base( window, id, nativeMenu.Tools )
		{
			_nativeMenu = nativeMenu;
		}

		public event EventHandler Showing;

		#region IMenu Members

		/// <summary>
		/// Text always reads as empty and Icon as null; assigned values are dropped.
		/// </summary>
		public string Text
		{
			get { return ""; }
			set { }
		}

		public System.Drawing.Icon Icon
		{
			get { return null; }
			set { }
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
			set { _enabled = value; }
		}

		public bool Visible
		{
			get
			{
				// When switched on, the menu counts as visible only if at least one visible item
				// is not a separator, so a menu holding only separators or hidden items reports
				// false.
				if ( !_visible )
				{
					return false;
				}

				List<ICommandBarItem> actualItems = GetActualItems();

				foreach ( ICommandBarItem cbe in actualItems )
				{
					if ( cbe.Visible && !AbstractCommandBar.IsCommandBarSeparator( cbe ) )
					{
						return true;
					}
				}

				return false;
			}
			set { _visible = value; }
		}

		#endregion

		#region ICommandBar Members


		public ICommandBar Parent
		{
			get { return null; }
			// The main menu is always top level, so assigning a parent throws.
			set { throw new InvalidOperationException(); }
		}

		#endregion

		public void Create( INativeCommandBarItemCollection nativeCommandBarItemCollection, int index )
		{
		}

		public void Dispose()
		{
			// Only the items are disposed; the native toolbar passed in is not touched.
			List<ICommandBarItem> actualItems = GetActualItems();

			foreach ( ICommandBarItem cbe in actualItems )
			{
				cbe.Dispose();
			}
		}

		public override void MarkUpdateRequired()
		{
			// Parent always returns null here, so only this menu is marked.
			base.MarkUpdateRequired();

			// NB: need to mark up the hierarchy otherwise the menu won't be changed
			if ( Parent != null ) Parent.MarkUpdateRequired();
		}

		private void OnShowing()
		{
			if ( Showing != null )
			{
				Showing( this, EventArgs.Empty );
			}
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
