// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors: the colour picker and the combo editor. They
// keep their value and raise their change events when callers change it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraColorPicker : UltraControlBase
	{
		private Color _color = Color.Empty;

		public Color Color
		{
			get { return _color; }
			set
			{
				if (_color == value)
					return;
				_color = value;
				ColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler ColorChanged;
	}

	public class UltraComboEditor : UltraControlBase
	{
		private int _selectedIndex = -1;

		public ValueListItemsCollection Items => ValueList.ValueListItems;

		public ValueList ValueList { get; } = new ValueList();

		public DropDownStyle DropDownStyle { get; set; }

		public bool LimitToList { get; set; }

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (_selectedIndex == value)
					return;
				_selectedIndex = value;
				base.Text = SelectedItem?.DisplayText ?? string.Empty;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public ValueListItem SelectedItem
		{
			get { return _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex] : null; }
			set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
		}

		public object Value
		{
			get { return SelectedItem?.DataValue; }
			set { SelectedItem = ValueList.FindByDataValue(value); }
		}

		public event EventHandler ValueChanged;
		/// <summary>
		/// Never raised in this stub; the Infragistics control raises it when the user picks an
		/// item from the list.
		/// </summary>
		public event EventHandler SelectionChangeCommitted;
	}
}
