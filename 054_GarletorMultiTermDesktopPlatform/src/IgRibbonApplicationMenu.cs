/*
 * Adapts the ribbon's ApplicationMenu2010 to the command bar model, passing the navigation menu's
 * tool collection to the base. OpenMenuItem finds a tool by key, drops the menu down and, for
 * popup tools, makes that tool the active content. Added actions have their icons turned off.
 * Visibility follows the ribbon's rule: the menu's own flag plus at least one visible
 * non-separator item.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{	
	class IgRibbonApplicationMenu : IgCommandBar, IRibbonApplicationMenu
	{
		private ApplicationMenu2010 _nativeMenu;

		private bool _visible = true;
		private bool _enabled = true;

		/// <summary>
		/// nativeMenu must not be null, because the base call reads its NavigationMenu before the
		/// body runs.
		/// </summary>
		public IgRibbonApplicationMenu(IStudioWindow window, string id, ApplicationMenu2010 nativeMenu) : base(window, id, nativeMenu.NavigationMenu.Tools)
		{
			_nativeMenu = nativeMenu;
		}

		public void OpenMenuItem(string menuItemKey)
		{
			ToolBase menuToAct;
			if (TryGetApplicationMenuItemByKey(menuItemKey, out menuToAct))
			{
				_nativeMenu.DropDown();
				// Only a PopupToolBase can become ActiveContentTool; for other tools the menu just
				// opens.
				if (menuToAct is PopupToolBase)
				{
					_nativeMenu.NavigationMenu.ActiveContentTool = menuToAct as PopupToolBase;
				}
			}
		}

		private bool TryGetApplicationMenuItemByKey(string key, out ToolBase toolItem)
		{
			// An empty or null key is rejected before any lookup.
			Validation.NotNullOrEmpty(key, "applicationMenuItem");
			toolItem = null;
			if (_nativeMenu != null)
			{
				var allTools = _nativeMenu.NavigationMenu.Tools.All;
				if (allTools.Count() > 0)
				{
					// Searches all navigation tools by Key; FirstOrDefault leaves toolItem null
					// when no key matches.
					toolItem = allTools.Where(item => (item as ToolBase).Key == key).FirstOrDefault() as ToolBase;
					return true;
				}
			}
			return false;
		}

		public event EventHandler Showing;

		#region Implementation of ICommandBarItem
		/// <summary>
		/// Always empty; assignments are ignored.
		/// </summary>
		public string Text
		{
			get { return string.Empty; }
			set {}
		}

		/// <summary>
		/// Indicates whether a <see cref="ICommandBarItem"/> is dynamic.
		/// </summary>
		public bool IsDynamic { get { return false; } }

		/// <summary>
		/// Indicates whether a <see cref="ICommandBarItem"/> is enabled.
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Indicates whether a <see cref="ICommandBarItem"/> is visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				if (!_visible) return false;
				var actualItems = GetActualItems();
				return actualItems.Any(item => item.Visible && !AbstractCommandBar.IsCommandBarSeparator(item));
			}
			set { _visible = value; }
		}

		#endregion

		/// <summary>
		/// The menu acts as a root bar: Parent is null and setting it throws
		/// InvalidOperationException.
		/// </summary>
		public ICommandBar Parent
		{
			get { return null; }
			set { throw new InvalidOperationException(); }
		}

		#region Implementation of ICommandBar
		public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
		}
		public void Dispose()
		{
			var actualItems = GetActualItems();
			foreach (ICommandBarItem item in actualItems)
			{
				item.Dispose();
			}
		}

		/// <summary>
		/// After the base handles the item, any item whose GetItem() is an IgCommandBarAction has
		/// its icon hidden.
		/// </summary>
		protected override void OnItemAdded(ICommandBarItem item, int index)
		{
			base.OnItemAdded(item, index);

			var command = item.GetItem() as IgCommandBarAction;

			if (command != null)
			{
				command.ShowIcon = false;
			}
		}

		public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();
			if (Parent != null)
			{
				Parent.MarkUpdateRequired();
			}
		}

		/// <summary>
		/// Raises the <see cref="Showing"/> event.
		/// </summary>
		private void OnShowing()
		{
			if (Showing != null)
			{
				Showing(this, EventArgs.Empty);
			}
		}
		#endregion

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
	}
}
