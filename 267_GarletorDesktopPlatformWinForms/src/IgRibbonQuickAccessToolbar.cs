/*
 * Presents the ribbon's QuickAccessToolbar as a root command bar whose items go straight into the
 * toolbar's Tools collection. Before each item is added, settings under "Ribbon.QAT.Locations" are
 * looked up by item id. A saved entry shows the item unless it is marked Hidden and copies its
 * custom flag, while a missing entry marks the item as not custom. Visible needs both the local
 * flag and at least one visible non-separator item. Create does nothing, because the native
 * toolbar is supplied to the constructor.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.Desktop.Platform.WinForms
{
	internal class IgRibbonQuickAccessToolbar : IgCommandBar, IRibbonQuickAccessToolbar
	{
		private bool _visible=true;

		public bool Enabled { get; set; }=true;

		public IgRibbonQuickAccessToolbar(IStudioWindow window, string id, QuickAccessToolbar nativeQAT)
			: base(window, id,nativeQAT.Tools)
		{
		}

		public bool Visible
		{
			get
			{
				if (!_visible) return false;
				return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
			}
			set { _visible = value; }
		}

		public ICommandBar Parent
		{
			get { return null; }
			// The toolbar is always a root bar, so assigning a parent is rejected.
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

		#region Implementation of IgCommandBar

		protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
		{
			var settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
			if (settings != null)
			{
				var actionAttributes = settings.GetSetting(item.Id);
				if (actionAttributes != null)
				{
					// Unlike ribbon groups, any saved entry not marked Hidden forces the item
					// visible, including entries with no customization type.
					if (actionAttributes.CustomizationType != null && actionAttributes.CustomizationType.Value == CustomizationType.Hidden)
					{
						item.SetVisibility(false);
					}
					else
					{
						item.SetVisibility(true);
					}

					((IRibbonCustomizationItem)item).IsCustomItem = actionAttributes.IsCustomItem;
				}
				else
				{
					((IRibbonCustomizationItem)item).IsCustomItem = false;
				}
			}
			// The base class still decides whether the item is actually added.
			return base.OnBeforeItemAdded(item, index);
		}
		#endregion

		#region Implementation of IRibbonCustomizationItem
		CustomizationType? IRibbonCustomizationItem.CustomizationType { get => base.CustomizationType; set => base.CustomizationType = value; }

		bool? IRibbonCustomizationItem.IsCustomItem { get => base.IsCustomItem; set => base.IsCustomItem = value; }
		#endregion
	}
}
