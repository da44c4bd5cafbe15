// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea: the area at one edge
// of a form where the manager's toolbars dock. It shows them as Windows Forms tool strips, a strip a row:
// at the top the ribbon (its application menu, tabs and quick access tools; then the selected tab's groups),
// then each visible toolbar docked at its edge.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : UltraControlBase, IUltraControlElement
	{
		private readonly List<ToolStrip> _strips = new List<ToolStrip>();
		private DockedPosition _dockedPosition;
		private RibbonTab _shownTab;

		public UltraToolbarsDockArea()
		{
			Dock = DockStyle.Top;
			Height = 0;
		}

		/// <summary>
		/// An area of the container; its caller adds it to the container's controls after the controls it docks
		/// outside of (an area added first would be docked inside them).
		/// </summary>
		public UltraToolbarsDockArea(DockedPosition dockedPosition, UltraToolbarsManager toolbarsManager, Control dockWithinContainer) : this()
		{
			DockedPosition = dockedPosition;
			ToolbarsManager = toolbarsManager;
		}

		public UltraToolbarsManager ToolbarsManager { get; set; }

		/// <summary>The root element of the dock area.</summary>
		public ControlUIElementBase MainUIElement => UIElement;

		public DockedPosition DockedPosition
		{
			get { return _dockedPosition; }
			set
			{
				_dockedPosition = value;
				switch (value)
				{
					case DockedPosition.Top: Dock = DockStyle.Top; break;
					case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
					case DockedPosition.Left: Dock = DockStyle.Left; break;
					case DockedPosition.Right: Dock = DockStyle.Right; break;
				}
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Application.Idle += ApplicationIdle;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Application.Idle -= ApplicationIdle;
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Once the window's messages are handled, the strips show the tools as callers left them. Mono raises Idle on
		/// every thread's message loop (a dialog's on a second thread among them): only this area's thread updates them.
		/// </summary>
		private void ApplicationIdle(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				return;
			}
			var rows = new List<List<object>>();
			_shownTab = null;
			UltraToolbarsManager manager = ToolbarsManager;
			if (manager != null)
			{
				if (DockedPosition == DockedPosition.Top && manager.Ribbon.Visible && manager.Ribbon.DisplayMode != RibbonDisplayMode.HideAll)
				{
					AddRibbonRows(manager.Ribbon, rows);
				}
				foreach (UltraToolbar toolbar in manager.Toolbars)
				{
					if (toolbar.Visible && toolbar.DockedPosition == DockedPosition)
					{
						var tools = new List<object>();
						ToolItems.AddTools(tools, toolbar.Tools);
						rows.Add(tools);
					}
				}
			}

			while (_strips.Count > rows.Count)
			{
				ToolStrip strip = _strips[_strips.Count - 1];
				_strips.Remove(strip);
				Controls.Remove(strip);
				strip.Items.Clear();
				strip.Dispose();
			}
			while (_strips.Count < rows.Count)
			{
				// Items that don't fit the width go on to a further line of the strip.
				var strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
				_strips.Add(strip);
				Controls.Add(strip);
				// Docked last, so below the strips before it.
				strip.BringToFront();
			}

			int height = 0;
			for (int i = 0; i < rows.Count; i++)
			{
				ToolItems.Show(_strips[i].Items, rows[i], CreateItem, UpdateItem);
				height += _strips[i].Height;
			}
			if (Height != height)
			{
				Height = height;
			}
		}

		/// <summary>
		/// The ribbon's rows: its 2010 application menu, visible tabs and quick access and tab item tools; then the
		/// selected tab's visible groups (the first visible tab's while none is selected), a break between groups.
		/// </summary>
		private void AddRibbonRows(Ribbon ribbon, List<List<object>> rows)
		{
			var tabs = new List<object>();
			if (ribbon.FileMenuStyle == FileMenuStyle.ApplicationMenu2010)
			{
				tabs.Add(ribbon.ApplicationMenu2010);
			}
			foreach (RibbonTab tab in ribbon.Tabs)
			{
				if (tab.Visible)
				{
					tabs.Add(tab);
					if (_shownTab == null || tab == ribbon.SelectedTab)
					{
						_shownTab = tab;
					}
				}
			}
			ToolItems.AddTools(tabs, ribbon.QuickAccessToolbar.Tools);
			ToolItems.AddTools(tabs, ribbon.TabItemToolbar.Tools);
			rows.Add(tabs);

			if (_shownTab != null)
			{
				var groups = new List<object>();
				foreach (RibbonGroup group in _shownTab.Groups)
				{
					if (group.Visible)
					{
						if (groups.Count > 0)
						{
							groups.Add(group);
						}
						ToolItems.AddTools(groups, group.Tools);
					}
				}
				rows.Add(groups);
			}
		}

		/// <summary>A tab is a button that selects it; the application menu drops down its navigation menu's tools.</summary>
		private static ToolStripItem CreateItem(object entry)
		{
			var tab = entry as RibbonTab;
			if (tab != null)
			{
				var button = new ToolStripButton();
				button.Click += (sender, e) => tab.Ribbon.SelectedTab = tab;
				return button;
			}

			var menu = entry as ApplicationMenu2010;
			if (menu != null)
			{
				var button = new ToolStripDropDownButton();
				button.DropDownOpening += (sender, e) => menu.DropDown();
				button.DropDownClosed += (sender, e) => menu.CloseUp();
				return button;
			}

			return ToolItems.Create(entry, false);
		}

		private void UpdateItem(ToolStripItem item)
		{
			var tab = item.Tag as RibbonTab;
			if (tab != null)
			{
				ToolItems.SetText(item, tab.Caption ?? tab.Key);
				var button = (ToolStripButton)item;
				if (button.Checked != (tab == _shownTab))
				{
					button.Checked = tab == _shownTab;
				}
				return;
			}

			var menu = item.Tag as ApplicationMenu2010;
			if (menu != null)
			{
				ToolItems.SetText(item, ToolbarsManager.Ribbon.FileMenuButtonCaption);
				var entries = new List<object>();
				ToolItems.AddTools(entries, menu.NavigationMenu.Tools);
				ToolItems.Show(((ToolStripDropDownItem)item).DropDownItems, entries, entry => ToolItems.Create(entry, true), ToolItems.Update);
				return;
			}

			ToolItems.Update(item);
		}
	}
}
