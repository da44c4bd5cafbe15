/*
 * Wraps a native Infragistics ribbon as a command bar. It keeps the ribbon's native tabs in step
 * with the bar's current items, stores the ribbon display mode in per-id user settings, and hides
 * the ribbon while the window is in full-screen mode. UpdateCommandBar is the sync pass: it drops
 * native tabs whose Tag is no longer a current item, then walks the items in order, refreshing
 * kept tabs and creating and tagging new ones. A tab selection is held as a pending request until
 * a native tab with the matching key exists. Before each item is added, per-tab customization
 * settings adjust its visibility and custom flag.
 */
namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;
	using Garletor.Core.Settings;
	using Garletor.MultiTerm.Desktop.Platform.CommandBars;
	using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
	using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
	using Garletor.MultiTerm.Desktop.Platform.Services;
	using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;

	class IgRibbon : IgCommandBar, IRibbon, IRibbonCustomizationItem
	{
		/// <summary>
		/// The caller's own flag; Visible also needs at least one visible non-separator item.
		/// </summary>
		private bool _visible = true;
		private bool _enabled = true;
		private readonly Ribbon _nativeRibbon;
		private readonly IgRibbonTabItemCollection _items;
		/// <summary>
		/// The requested tab; it is applied to the native ribbon only once a native tab whose Key
		/// equals its Id exists.
		/// </summary>
		private IRibbonTab _selectedTab;
		private UltraToolbarsDockArea _topDockArea;
		/// <summary>
		/// Stays true until UpdateSelectedTab finds the matching native tab, so each later
		/// UpdateCommandBar retries the selection.
		/// </summary>
		private bool _updateSelectedTab;
		private readonly RibbonSettingsGroup _settings;
		/// <summary>
		/// Saved when full screen is entered and restored when it is left.
		/// </summary>
		private RibbonDisplayMode _ribbonDisplayModeBeforeFullScreen;

		public IgRibbon(IStudioWindow window, string id, Ribbon nativeRibbon, UltraToolbarsDockArea topDockArea)
			: base(window, id)
		{
			_nativeRibbon = nativeRibbon;
			_topDockArea = topDockArea;
			_items = new IgRibbonTabItemCollection(_nativeRibbon);

			// The settings group is keyed by the bar id, so each ribbon keeps its own display
			// mode; it is applied before the PropertyChanged subscription, so this first
			// assignment is not written back.
			_settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonSettingsGroup>(id);
			_nativeRibbon.DisplayMode = _settings.DisplayMode.Value;

			// Later display-mode changes, such as the user collapsing the ribbon, are written to
			// the settings group.
			_nativeRibbon.ToolbarsManager.PropertyChanged += ToolbarsManagerOnPropertyChanged;

			window.FullScreenModeChanging += WindowFullScreenModeChanging;
			window.FullScreenModeChanged += WindowOnFullScreenModeChanged;
		}

		private void WindowFullScreenModeChanging(object sender, EventArgs e)
		{
			// Only record on the way into full screen; on the way out the mode is HideAll, and
			// saving it would lose the mode to restore.
			if (!Window.FullScreenMode)
			{
				_ribbonDisplayModeBeforeFullScreen = _nativeRibbon.DisplayMode;
			}
		}

		private void WindowOnFullScreenModeChanged(object sender, EventArgs e)
		{
			if (Window.FullScreenMode)
			{
				_nativeRibbon.DisplayMode = RibbonDisplayMode.HideAll;
			}
			else
			{
				_nativeRibbon.DisplayMode = _ribbonDisplayModeBeforeFullScreen;
			}
		}

		public event EventHandler Showing;

		#region Implementation of IRibbon

		/// <summary>
		/// A collection of tabs available on the ribbon.
		/// </summary>
		public IEnumerable<IRibbonTab> Tabs
		{
			get
			{
				// Only native tabs whose Tag is an IRibbonTab are listed; UpdateCommandBar sets
				// these tags when it creates tabs.
				return Enumerable.OfType<IRibbonTab>(Enumerable.Select(Enumerable.Where(_items.Cast<RibbonTab>(), (item => item.Tag != null)), (item => item.Tag)));
			}
		}

		/// <summary>
		/// Gets or sets the IRibbonTab that is selected.
		/// </summary>
		public IRibbonTab SelectedTab
		{
			get
			{
				return _selectedTab;
			}
			set
			{
				_selectedTab = value;
				// The flag is set first, so if no matching native tab exists yet the selection
				// stays pending.
				_updateSelectedTab = true;
				if (_nativeRibbon != null)
				{
					UpdateSelectedTab();
				}
			}
		}

		IRibbonTab IRibbon.CreateRibbonTab(string id, string text)
		{
			return base.CreateRibbonTab(id, text);
		}

		#endregion

		#region Implementation of ICommandBarItem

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
				List<ICommandBarItem> actualItems = GetActualItems();
				// For example, a bar whose items are all separators or hidden reports invisible
				// even when _visible is true.
				return actualItems.Any(item => item.Visible && !AbstractCommandBar.IsCommandBarSeparator(item));
			}
			set { _visible = value; }
		}

		#endregion

		#region Implementation of IFixedRibbonControl
		/// <summary>
		/// A null parent makes the ribbon a root bar; assigning a parent throws
		/// InvalidOperationException.
		/// </summary>
		public ICommandBar Parent
		{
			get { return null; }
			set { throw new InvalidOperationException(); }
		}
		#endregion

		#region Implementation of ICommandBar
		public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
		}

		public void Dispose()
		{
			List<ICommandBarItem> actualItems = GetActualItems();
			foreach (ICommandBarItem item in actualItems)
			{
				item.Dispose();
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

		public override void UpdateCommandBar(bool force)
		{
			// Nothing is synced while the application menu is open; UpdateRequired stays set, so
			// the rebuild runs on a later call.
			if (!_nativeRibbon.ApplicationMenu2010.IsOpen)
			{
				List<ICommandBarItem> actualItems = GetActualItems();
				if (UpdateRequired || force)
				{
					// First pass. Tabs are copied to an array so the live collection can be
					// changed during the loop; j is the live index, and after RemoveAt it is
					// stepped back. Example: with [A,B,C] and B stale, B is removed at j=1, and C,
					// now at index 1, is checked next.
					var removeTabs = new RibbonTab[_nativeRibbon.Tabs.Count];
					_nativeRibbon.Tabs.CopyTo(removeTabs, 0);
					int j = 0;
					foreach (RibbonTab tab in removeTabs)
					{
						object tag = tab.Tag;
						if (tag == null || !(tag is ICommandBarItem) || !actualItems.Contains((ICommandBarItem)tag))
						{
							HideCommandBarItemControls(_nativeRibbon.Tabs[j]);
							_nativeRibbon.Tabs.RemoveAt(j--);
						}

						j++;
					}

					// Second pass, a merge: removeTabs holds the kept tabs in order, i points at
					// the next kept tab, and index is the native insert position.
					int i = 0;
					int index = 0;
					removeTabs = new RibbonTab[_nativeRibbon.Tabs.Count];
					_nativeRibbon.Tabs.CopyTo(removeTabs, 0);
					foreach (ICommandBarItem item in actualItems)
					{
						// After the first pass every kept tab's Tag is a current item, so this
						// cast succeeds.
						ICommandBarItem current = i < removeTabs.Length ? (ICommandBarItem)removeTabs[i].Tag : null;
						if (current != null && item == current)
						{
							i++;
							index++;
							ICommandBarItem innerItem = item;
							// A SubCommandBarItem wraps the tab, so it is unwrapped to reach the
							// IRibbonTab.
							if (innerItem is SubCommandBarItem)
							{
								innerItem = ((SubCommandBarItem)item).InnerItem;
							}
							var irib = innerItem as IRibbonTab;
							if (irib != null)
							{
								irib.UpdateCommandBar(force);
							}
						}
						else
						{
							// Create may add zero or more native tabs. The count difference finds
							// them so each is tagged with its item, which the first pass and Tabs
							// rely on.
							int count1 = _nativeRibbon.Tabs.Count;
							item.Create(_items, index);
							int addedCount = _nativeRibbon.Tabs.Count - count1;
							for (int k = 0; k < addedCount; ++k)
							{
								RibbonTab nativeRibbonTab = _nativeRibbon.Tabs[index++];
								nativeRibbonTab.Tag = item;
							}
						}
					}

					// Kept tabs left unmatched are removed. Example: kept [A,C] and items [C,A]
					// create a new tab for C, match A, and then remove the old C.
					while (i < removeTabs.Length)
					{
						HideCommandBarItemControls(removeTabs[i]);
						_nativeRibbon.Tabs.Remove(removeTabs[i]);
						i++;
					}

					// The flag is cleared only after a full rebuild.
					base.ResetUpdateRequired();
				}
				else
				{
					// Without a rebuild, only visible tabs refresh their contents; no native tabs
					// are added or removed.
					foreach (IRibbonTab ribbonTab in Enumerable.OfType<IRibbonTab>(actualItems).Where(ribbonTab => ribbonTab.Visible))
					{
						ribbonTab.UpdateCommandBar(force);
					}
				}

				// Runs on every pass outside the menu-open guard, so a pending selection is
				// retried.
				UpdateSelectedTab();
			}
		}

		private void UpdateSelectedTab()
		{
			if (_updateSelectedTab)
			{
				RibbonTab ribbonTab = GetSelectedRibbonTab();
				if (ribbonTab != null)
				{
					_nativeRibbon.SelectedTab = ribbonTab;
					// Refreshes the top dock area's element tree so the new selection is laid out.
					_topDockArea.MainUIElement.VerifyChildElements();
					_updateSelectedTab = false;
				}
			}
		}

		private RibbonTab GetSelectedRibbonTab()
		{
			// Returns null when no native tab has the selected tab's Id as its Key.
			return _items.Tabs.Cast<RibbonTab>().FirstOrDefault(tab => tab.Key == _selectedTab.Id);
		}

		private static void HideCommandBarItemControls(RibbonTab ribbonTab)
		{
			foreach (RibbonGroup group in ribbonTab.Groups)
			{
				HideCommandBarItemControls(group);
			}
		}

		/// <summary>
		/// Only tools whose Tag is an ICommandBarControl are hidden; other tools are left as they
		/// are.
		/// </summary>
		private static void HideCommandBarItemControls(RibbonGroup ribbonGroup)
		{
			IEnumerable<ICommandBarControl> controls = ribbonGroup.Tools
				.Cast<ToolBase>()
				.Select(tool => tool.Tag)
				.OfType<ICommandBarControl>();

			foreach (ICommandBarControl control in controls)
			{
				control.Control.Visible = false;
			}
		}
		#endregion

		/// <summary>
		/// Only DisplayMode changes whose source is a Ribbon reach the settings.
		/// </summary>
		private void ToolbarsManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropChangeInfo change = e.ChangeInfo.FindPropId(PropertyIds.DisplayMode);
			if (change != null)
			{
				var ribbon = change.Source as Ribbon;
				if (ribbon != null)
				{
					_settings.DisplayMode.Value = ribbon.DisplayMode;
				}
			}
		}

		/// <summary>
		/// Looks up the tab's stored location by item id. HideTab and ShowTab force visibility, and
		/// other customization types leave it unchanged. IsCustomItem is copied from the setting,
		/// or set false when the id has no setting. If the group itself is null, the item is not
		/// changed.
		/// </summary>
		protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
		{
			RibbonCustomizationTabsSettingsGroup tabsSettings =
				GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup
					<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
			if (tabsSettings != null)
			{
				RibbonTabLocationAttribute tabLocation = tabsSettings.GetSetting(item.Id);
				if (tabLocation != null)
				{
					if (tabLocation.CustomizationType.HasValue)
					{
						if (tabLocation.CustomizationType.Value == CommandBars.CustomizationType.HideTab)
						{
							item.SetVisibility(false);
						}
						else if (tabLocation.CustomizationType.Value == CommandBars.CustomizationType.ShowTab)
						{
							item.SetVisibility(true);
						}
					}
					item.IsCustomItem = tabLocation.IsCustomItem;
				}
				else
				{
					item.IsCustomItem = false;
				}
			}

			return base.OnBeforeItemAdded(item, index);
		}

		/// <summary>
		/// Explicit interface members forward to the base class state.
		/// </summary>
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
