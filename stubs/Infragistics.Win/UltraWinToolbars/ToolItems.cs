// Part of the stand-in for Infragistics' Infragistics.Win.UltraWinToolbars: the tool strip item that shows a
// tool (its caption, image, enabled, visible and checked state as callers set them) and turns the user's
// click, choice or keys on it into the tool's own events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static class ToolItems
	{
		/// <summary>
		/// Brings the items in line with the entries (a tool, or what a break stands for): made again when the
		/// entries changed, then each one updated.
		/// </summary>
		internal static void Show(ToolStripItemCollection items, List<object> entries, Func<object, ToolStripItem> create, Action<ToolStripItem> update)
		{
			bool same = items.Count == entries.Count;
			for (int i = 0; same && i < entries.Count; i++)
			{
				same = items[i].Tag == entries[i];
			}
			if (!same)
			{
				items.Clear();
				foreach (object entry in entries)
				{
					ToolStripItem item = create(entry);
					item.Tag = entry;
					items.Add(item);
				}
			}
			foreach (ToolStripItem item in items)
			{
				update(item);
			}
		}

		/// <summary>Adds the tools, each one that starts a group after a break (its InstanceProps stand for the break).</summary>
		internal static void AddTools(List<object> entries, ToolsCollection tools)
		{
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && entries.Count > 0)
				{
					entries.Add(tool.InstanceProps);
				}
				entries.Add(tool);
			}
		}

		/// <summary>The item of a tool on a strip or in a menu; anything else is a break.</summary>
		internal static ToolStripItem Create(object entry, bool inMenu)
		{
			var menu = entry as PopupMenuTool;
			if (menu != null)
			{
				ToolStripDropDownItem dropDown = inMenu ? new ToolStripMenuItem()
					: menu.DropDownArrowStyle == DropDownArrowStyle.Segmented ? new ToolStripSplitButton() : new ToolStripDropDownButton();
				var split = dropDown as ToolStripSplitButton;
				if (split != null)
				{
					split.ButtonClick += (sender, e) => menu.OnToolClick();
				}
				// The menu's handlers may fill it before it shows.
				dropDown.DropDownOpening += (sender, e) =>
				{
					menu.DropDown();
					Update(dropDown);
				};
				dropDown.DropDownClosed += (sender, e) => menu.ClosePopup();
				return dropDown;
			}

			var comboBox = entry as ComboBoxTool;
			if (comboBox != null)
			{
				var box = new ToolStripComboBox();
				box.SelectedIndexChanged += (sender, e) => comboBox.SelectedIndex = box.SelectedIndex;
				box.TextUpdate += (sender, e) => comboBox.Text = box.Text;
				box.KeyDown += (sender, e) => e.Handled = comboBox.OnToolKeyDown(e.KeyData);
				box.Enter += (sender, e) => comboBox.OnEnterEditMode();
				box.Leave += (sender, e) => comboBox.OnDeactivate();
				return box;
			}

			if (entry is LabelTool)
			{
				return new ToolStripLabel();
			}

			var tool = entry as ToolBase;
			if (tool == null)
			{
				return new ToolStripSeparator();
			}
			ToolStripItem item = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
			item.Click += (sender, e) =>
			{
				(tool as StateButtonTool)?.Toggle();
				tool.OnToolClick();
			};
			return item;
		}

		/// <summary>Shows the tool's state on its item; a menu's items follow its tools.</summary>
		internal static void Update(ToolStripItem item)
		{
			var tool = item.Tag as ToolBase;
			if (tool == null)
			{
				return;
			}

			string caption = tool.InstanceProps.Caption ?? tool.SharedProps.Caption;
			if (item.Enabled != tool.SharedProps.Enabled)
			{
				item.Enabled = tool.SharedProps.Enabled;
			}
			if (item.Available != tool.VisibleResolved)
			{
				item.Available = tool.VisibleResolved;
			}
			if (item.ToolTipText != tool.SharedProps.ToolTipText)
			{
				item.ToolTipText = tool.SharedProps.ToolTipText;
			}

			var image = (tool.InstanceProps.AppearancesSmall.Appearance.Image ?? tool.SharedProps.AppearancesSmall.Appearance.Image) as Image;
			// A box shows its tool's text, not its caption.
			if (!(item is ToolStripControlHost))
			{
				SetText(item, caption);
				if (item.Image != image)
				{
					item.Image = image;
				}
				ToolDisplayStyle style = tool.DisplayStyleResolved;
				bool inMenu = item is ToolStripMenuItem;
				ToolStripItemDisplayStyle display = image == null || style == ToolDisplayStyle.TextOnlyAlways || inMenu && style == ToolDisplayStyle.TextOnlyInMenus
					? ToolStripItemDisplayStyle.Text
					: string.IsNullOrEmpty(caption) || !inMenu && style == ToolDisplayStyle.ImageOnlyOnToolbars ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
				if (item.DisplayStyle != display)
				{
					item.DisplayStyle = display;
				}
			}

			var state = tool as StateButtonTool;
			var button = item as ToolStripButton;
			if (state != null && button != null && button.Checked != state.Checked)
			{
				button.Checked = state.Checked;
			}
			var menuItem = item as ToolStripMenuItem;
			bool isChecked = state != null ? state.Checked : (tool as PopupMenuTool)?.Checked == true;
			if (menuItem != null && menuItem.Checked != isChecked)
			{
				menuItem.Checked = isChecked;
			}

			var menu = tool as PopupMenuTool;
			if (menu != null)
			{
				var entries = new List<object>();
				AddTools(entries, menu.Tools);
				Show(((ToolStripDropDownItem)item).DropDownItems, entries, entry => Create(entry, true), Update);
			}

			var comboBox = tool as ComboBoxTool;
			var box = item as ToolStripComboBox;
			if (comboBox != null && box != null)
			{
				UpdateComboBox(box, comboBox);
			}
		}

		/// <summary>The box lists the tool's values, with its selection and text.</summary>
		private static void UpdateComboBox(ToolStripComboBox box, ComboBoxTool comboBox)
		{
			ComboBoxStyle style = comboBox.DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			if (box.DropDownStyle != style)
			{
				box.DropDownStyle = style;
			}

			ValueListItem[] values = comboBox.ValueList.ValueListItems.All;
			bool same = box.Items.Count == values.Length;
			for (int i = 0; same && i < values.Length; i++)
			{
				same = (string)box.Items[i] == (values[i].DisplayText ?? string.Empty);
			}
			if (!same)
			{
				box.Items.Clear();
				foreach (ValueListItem value in values)
				{
					box.Items.Add(value.DisplayText ?? string.Empty);
				}
			}

			if (box.SelectedIndex != comboBox.SelectedIndex && comboBox.SelectedIndex < values.Length)
			{
				box.SelectedIndex = comboBox.SelectedIndex;
			}
			if (style == ComboBoxStyle.DropDown && box.Text != (comboBox.Text ?? string.Empty))
			{
				box.Text = comboBox.Text ?? string.Empty;
			}

			int width = comboBox.InstanceProps.Width > 0 ? comboBox.InstanceProps.Width : comboBox.SharedProps.Width;
			if (width > 0 && box.Width != width)
			{
				box.Width = width;
			}
		}

		internal static void SetText(ToolStripItem item, string text)
		{
			if (item.Text != (text ?? string.Empty))
			{
				item.Text = text ?? string.Empty;
			}
		}
	}
}
