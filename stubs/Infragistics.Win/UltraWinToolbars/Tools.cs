// Stand-in for the tool types of Infragistics' Infragistics.Win.UltraWinToolbars: buttons, state buttons,
// labels, combo boxes, control containers and popups. They keep what callers set and raise their events
// when callers drive them, or the user does on their items in the dock area's strips (ToolItems): clicking,
// dropping down, closing up, changing the value.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	public class OptionSet : Infragistics.Shared.KeyedSubObjectBase
	{
		public OptionSet(string key, bool allowAllUp) : base(key)
		{
			AllowAllUp = allowAllUp;
		}

		public bool AllowAllUp { get; set; }
	}

	public class StateButtonTool : ButtonTool
	{
		private bool _checked;

		public StateButtonTool(string key) : base(key)
		{
		}

		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		public StateButtonToolbarDisplayStyle ToolbarDisplayStyle { get; set; }

		public OptionSet OptionSet { get; set; }

		public event EventHandler CheckedChanged;

		/// <summary>
		/// A click on the button: checks it, or unchecks it unless it is the checked one of an option set that
		/// doesn't allow all up; checking it unchecks the others of its option set.
		/// </summary>
		internal void Toggle()
		{
			if (Checked && OptionSet != null && !OptionSet.AllowAllUp)
				return;
			Checked = !Checked;
			if (!Checked || OptionSet == null || ToolbarsManager == null)
				return;
			foreach (ToolBase tool in ToolbarsManager.Tools)
			{
				if ((tool as StateButtonTool)?.OptionSet != OptionSet)
					continue;
				foreach (ToolBase instance in tool.SharedProps.ToolInstances)
				{
					if (instance != this)
						((StateButtonTool)instance).Checked = false;
				}
			}
		}
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key)
		{
		}

		public Size MinimumSize { get; set; }
	}

	public class ComboBoxTool : ToolBase
	{
		private ValueList _valueList = new ValueList();
		private int _selectedIndex = -1;
		private string _text;

		public ComboBoxTool(string key) : base(key)
		{
		}

		public ValueList ValueList => _valueList;

		public DropDownStyle DropDownStyle { get; set; }

		public bool AutoComplete { get; set; }

		public string Text
		{
			get { return _text; }
			set
			{
				if (_text == value)
					return;
				_text = value;
				OnValueChanged();
			}
		}

		public object Value => SelectedItem is ValueListItem item ? item.DataValue : _text;

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (_selectedIndex == value)
					return;
				_selectedIndex = value;
				_text = value >= 0 && value < _valueList.ValueListItems.Count ? _valueList.ValueListItems[value].DisplayText : _text;
				OnValueChanged();
			}
		}

		public object SelectedItem
		{
			get { return _selectedIndex >= 0 && _selectedIndex < _valueList.ValueListItems.Count ? _valueList.ValueListItems[_selectedIndex] : null; }
			set { SelectedIndex = value is ValueListItem item ? _valueList.ValueListItems.IndexOf(item) : -1; }
		}

		public int SelectionStart { get; set; }

		public int SelectionLength { get; set; }

		public bool IsInEditMode { get; set; }

		public event ToolEventHandler ToolValueChanged;
		public event ToolKeyEventHandler ToolKeyDown;
		public event AfterToolEnterEditModeEventHandler AfterToolEnterEditMode;
		public event ToolEventHandler AfterToolDeactivate;
		public event EventHandler SelectedIndexChanged;
		public event EventHandler TextChanged;

		/// <summary>Raises ToolKeyDown for a key pressed in the box; true when a handler handled it.</summary>
		internal bool OnToolKeyDown(Keys keyData)
		{
			var args = new ToolKeyEventArgs(this, keyData);
			ToolKeyDown?.Invoke(this, args);
			return args.Handled;
		}

		internal void OnEnterEditMode()
		{
			IsInEditMode = true;
			AfterToolEnterEditMode?.Invoke(this, new AfterToolEnterEditModeEventArgs(this));
		}

		internal void OnDeactivate()
		{
			IsInEditMode = false;
			AfterToolDeactivate?.Invoke(this, new ToolEventArgs(this));
		}

		protected override void OnInstanceCreated(ToolBase root)
		{
			// Instances list the same values as the root tool; their selection and text are their own.
			_valueList = ((ComboBoxTool)root)._valueList;
		}

		private void OnValueChanged()
		{
			ToolValueChanged?.Invoke(this, new ToolEventArgs(this));
			TextChanged?.Invoke(this, EventArgs.Empty);
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			ToolbarsManager?.OnToolValueChanged(new ToolEventArgs(this));
		}
	}

	public class ControlContainerTool : ToolBase
	{
		public ControlContainerTool(string key) : base(key)
		{
		}

		public override Control Control { get; set; }
	}

	/// <summary>A tool that drops down a popup.</summary>
	public abstract class PopupToolBase : ToolBase
	{
		protected PopupToolBase(string key) : base(key)
		{
		}

		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		public bool IsOpen { get; private set; }

		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolDropdownEventHandler AfterToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;

		/// <summary>Drops the popup down unless a BeforeToolDropdown handler cancels it.</summary>
		public void DropDown()
		{
			var before = new BeforeToolDropdownEventArgs(this);
			BeforeToolDropdown?.Invoke(this, before);
			ToolbarsManager?.OnBeforeToolDropdown(before);
			if (before.Cancel)
				return;
			IsOpen = true;
			var after = new ToolDropdownEventArgs(this);
			AfterToolDropdown?.Invoke(this, after);
			ToolbarsManager?.OnAfterToolDropdown(after);
		}

		public void ClosePopup()
		{
			if (!IsOpen)
				return;
			IsOpen = false;
			var args = new ToolDropdownEventArgs(this);
			AfterToolCloseup?.Invoke(this, args);
			ToolbarsManager?.OnAfterToolCloseup(args);
		}
	}

	public class PopupMenuSettings
	{
		public DefaultableBoolean UseLargeImages { get; set; }
	}

	public class PopupMenuTool : PopupToolBase
	{
		private ToolsCollection _tools;

		public PopupMenuTool(string key) : base(key)
		{
			_tools = new ToolsCollection(this, () => ToolbarsManager);
		}

		public ToolsCollection Tools => _tools;

		public PopupMenuSettings Settings { get; } = new PopupMenuSettings();

		public bool Checked { get; set; }

		/// <summary>Shows the menu at the screen point, as DropDown does.</summary>
		public void ShowPopup(Point location) => DropDown();

		public void ShowPopup(Point location, Control owner) => DropDown();

		public void ShowPopup() => DropDown();

		protected override void OnInstanceCreated(ToolBase root)
		{
			// Every instance of a menu shows the same tools.
			_tools = ((PopupMenuTool)root)._tools;
		}
	}

	public class PopupControlContainerTool : PopupToolBase
	{
		public PopupControlContainerTool(string key) : base(key)
		{
		}

		public override Control Control { get; set; }
	}

	/// <summary>The element of an item of a popup menu.</summary>
	public class PopupMenuItemUIElement : UIElement
	{
		public PopupMenuItemUIElement(UIElement parent, ToolBase tool) : base(parent)
		{
			Tool = tool;
			PrimaryContext = tool;
		}

		public ToolBase Tool { get; }
	}
}
