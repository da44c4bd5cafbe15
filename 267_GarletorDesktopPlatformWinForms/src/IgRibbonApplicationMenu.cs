/*
 * Presents an Infragistics ApplicationMenu2010 as a root command bar. The constructor hands the
 * menu's navigation tool collection to the base class, so added items land directly in that
 * collection. OpenMenuItem drops the menu down and, when the tool found by key is a popup, makes
 * it the pane shown on the right. Visible needs both the local flag and at least one visible
 * non-separator item. Action items added here have their icons suppressed, and update marks stay
 * local because Parent is always null.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.WinForms.Ribbon_Customization;
using Validation = Garletor.Desktop.Platform.Implementation.CommandBars.Validation;

namespace Garletor.Desktop.Platform.WinForms
{
	internal class IgRibbonApplicationMenu : IgCommandBar, IRibbonApplicationMenu
	{
		private readonly ApplicationMenu2010 _nativeMenu;
		private bool _visible=true;

		public bool Enabled { get; set; }= true;

		/// <summary>
		/// The navigation menu's Tools must already exist, because the base constructor binds to
		/// them immediately.
		/// </summary>
		public IgRibbonApplicationMenu(IStudioWindow window, string id, ApplicationMenu2010 nativeMenu)
			: base(window, id, nativeMenu.NavigationMenu.Tools)
		{
			_nativeMenu = nativeMenu;
		}

		public void OpenMenuItem(string menuItemKey)
		{
			ToolBase toolItem;
			// A true result only means the menu has tools, not that the key matched, so toolItem
			// may be null here; the menu still drops down and the popup check then fails.
			if (TryGetApplicationMenuItemByKey(menuItemKey, out toolItem))
			{
				_nativeMenu.DropDown();

				if (toolItem is PopupToolBase)
				{
					_nativeMenu.NavigationMenu.ActiveContentTool=toolItem as PopupToolBase;
				}
			}
		}

		private bool TryGetApplicationMenuItemByKey(string key, out ToolBase toolItem)
		{
			Validation.NotNullOrEmpty(key, "applicationMenuItem");
			toolItem = null;

			if (_nativeMenu != null && _nativeMenu.NavigationMenu.Tools.All.Count() > 0)
			{
				// Takes the first tool whose Key equals the given key, or null when none matches.
				toolItem = _nativeMenu.NavigationMenu.Tools.All.Where(item => (item as ToolBase).Key == key).FirstOrDefault() as ToolBase;
				return true;
			}
			return false;
		}

		public event EventHandler Showing;

		public string Text
		{
			get { return string.Empty; }
			set { }
		}

		public bool IsDynamic
		{
			get { return false; }
		}

		public bool Visible
		{
			get 
			{ 
				if(!_visible) return false;
				// Example: with the flag left true but only separators in Items, this returns
				// false.
				return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
			}
			set { _visible = value; }
		}

		public ICommandBar Parent
		{
			get { return null; }
			// The application menu is always a root bar, so assigning a parent is rejected.
			set { throw new InvalidOperationException(); }
		}

		public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{

		}

		public void Dispose()
		{
			foreach (ICommandBarItem item in Items)
			{
				item.Dispose();
			}
		}

		#region Overrides of IgCommandBar
		protected override void OnItemAdded(ICommandBarItem item, int index)
		{
			base.OnItemAdded(item, index);
			// GetItem unwraps the added item to its underlying command, so the icon switch reaches
			// the real action object.
			if (item.GetItem() is IgCommandBarAction)
			{
				((IgCommandBarAction) item.GetItem()).ShowIcon = false;
			}
		}
		public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();
			// Parent always returns null here, so only the base marking takes effect.
			if (Parent != null)
			{
				Parent.MarkUpdateRequired();
			}
		}
		#endregion

		#region Implementation of IRibbonCustomizationItem
		/// <summary>
		/// Explicit interface members forward to the base class's customization state.
		/// </summary>
		CustomizationType? IRibbonCustomizationItem.CustomizationType { get => base.CustomizationType; set => base.CustomizationType = value; }

		bool? IRibbonCustomizationItem.IsCustomItem { get => base.IsCustomItem; set => base.IsCustomItem = value; }
		#endregion
	}
}
