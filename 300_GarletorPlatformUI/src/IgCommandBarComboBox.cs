/*
 * Wraps a toolbar ComboBoxTool as a command bar combo box. Settings are cached in fields until
 * Create builds a shared tool in the manager and inserts an instance of it into the target
 * collection. After that, each property setter also pushes its value to that instance. Changes to
 * Items rebuild the tool's value list. The tool's value and key events are checked against the
 * cached text and selection, then raised again as TextChanged, SelectedIndexChanged and KeyDown,
 * with an optional prefix completion on typed text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.CommandBars;
using AutoCompleteType = Garletor.Desktop.Platform.CommandBars.AutoCompleteType;

namespace Garletor.Platform.UI
{
	public class IgCommandBarComboBox : AbstractCommandBarItem, ICommandBarComboBox
	{
		/// <summary>
		/// Instance inserted by Create. It is null before Create and after Dispose, which is why
		/// every setter and handler checks it before touching the tool.
		/// </summary>
		protected ComboBoxTool _comboBox;

		/// <summary>
		/// -1 means no selection. OnToolValueChanged keeps it in step with the tool, paired with
		/// _selectedItem.
		/// </summary>
		private int _selectedIndex = -1;
		private CommandBarComboBoxDropDownStyle _dropDownStyle;
		private object _selectedItem;
		private string _text = string.Empty;
		private string _tooltipText;
		private string _caption;
		private string _keyTip;
		private Shortcut _shortcut;
		private bool _sorted;
		private int _width;
		private AutoCompleteType _autoCompleteType;

		public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

		public IgCommandBarComboBox(string id)
			: base(id)
		{
			// Any change to Items is mirrored into the tool's value list once the tool exists.
			Items.CollectionChanged += ItemsOnListChanged;
		}

		/// <summary>
		/// Rebuilds the whole list instead of applying the single change, so any add, remove or
		/// move clears the list and re-adds every item in collection order. Before Create there is
		/// no tool, and Create adds the items itself.
		/// </summary>
		private void ItemsOnListChanged(object sender, EventArgs eventArgs)
		{
			if (_comboBox != null)
			{
				_comboBox.ValueList.ValueListItems.Clear();
				AddItems(_comboBox);
			}
		}

		private void AddItems(ComboBoxTool comboBox)
		{
			foreach (var item in Items)
			{
				comboBox.ValueList.ValueListItems.Add(item);
			}
		}
		/// <summary>
		/// Falls back to the caption when no tooltip is set. For example, ToolTipText null and
		/// Caption "Zoom" gives "Zoom"; if both are empty, the result is the empty string.
		/// </summary>
		private string GetToolTipText()
		{
			if (string.IsNullOrEmpty(ToolTipText))
			{
				return string.IsNullOrEmpty(Caption) ? string.Empty : Caption;
			}

			return ToolTipText;
		}
		public event EventHandler SelectedIndexChanged;

		public event EventHandler TextChanged;

		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Works in two steps. The shared tool for TypedId is created and configured from the
		/// cached fields only once per manager, and its event handlers are attached only at that
		/// point, so repeated calls do not subscribe twice. An instance is then inserted at index
		/// unless the collection already holds one.
		/// </summary>
		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			var igItemCollection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;

			var manager = igItemCollection.Manager;
			if (manager.Tools.IndexOf(TypedId) == -1 &&
				!manager.Tools.Exists(TypedId))
			{
				var comboBox = new ComboBoxTool(TypedId);
				AddItems(comboBox);
				comboBox.DropDownStyle = (Infragistics.Win.DropDownStyle)_dropDownStyle;
				comboBox.SharedProps.Enabled = Enabled;
				comboBox.SharedProps.Visible = Visible;
				comboBox.SharedProps.Width = _width;
				comboBox.AutoComplete = AutoComplete == AutoCompleteType.AppendAndDisplaySuggestion;
				comboBox.ValueList.SortStyle = _sorted ? ValueListSortStyle.Ascending : ValueListSortStyle.None;
				comboBox.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
				comboBox.SharedProps.Caption = _caption;
				comboBox.SharedProps.Shortcut = _shortcut;
				comboBox.SharedProps.ToolTipText = GetToolTipText();
				comboBox.SharedProps.KeyTip = _keyTip;
				comboBox.Text = _text;

				// With -1 the tool keeps its own default selection.
				if (_selectedIndex != -1)
				{
					comboBox.SelectedIndex = _selectedIndex;
				}

				// The cached item is applied only when it is still in Items. It selects the list
				// entry with that DataValue, which can override the index set just above.
				if (Items.Contains(_selectedItem))
				{
					comboBox.SelectedItem = comboBox.ValueList.FindByDataValue(_selectedItem);
				}

				manager.Tools.Add(comboBox);

				comboBox.ToolValueChanged += OnToolValueChanged;

				comboBox.ToolKeyDown += OnToolKeyDown;

			}

			// Only the inserted instance is stored. Its Tag points back to this wrapper so the
			// tool can be mapped to it.
			if (igItemCollection.Tools.IndexOf(TypedId) == -1)
			{
				_comboBox = (ComboBoxTool)igItemCollection.Tools.InsertTool(index, TypedId);
				_comboBox.InstanceProps.Tag = this;
			}
		}

		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();
			if (_comboBox != null)
			{
				_comboBox.SharedProps.Enabled = Enabled;
			}
		}

		protected override void OnVisibleChanged()
		{
			base.OnVisibleChanged();
			if (_comboBox != null)
			{
				_comboBox.SharedProps.Visible = Visible;
			}
		}

		/// <summary>
		/// Key events from other instances of the same tool are ignored.
		/// </summary>
		private void OnToolKeyDown(object sender, ToolKeyEventArgs e)
		{
			if (e.Tool == _comboBox)
			{
				KeyDown?.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Compares the cached text and index with the tool's values. A text change updates _text,
		/// may run custom completion, and raises TextChanged. A selection change caches the index
		/// and DataValue of the selected ValueListItem, or resets them to -1 and null when the
		/// selection is not a list item.
		/// </summary>
		protected virtual void OnToolValueChanged(object sender, ToolEventArgs e)
		{
			if (e.Tool == _comboBox)
			{
				if (_text != _comboBox.Text)
				{
					_text = _comboBox.Text;
					// Custom completion runs only when built-in completion is off and the flag is
					// set.
					if (!_comboBox.AutoComplete && IsCustomAutoCompletemplete)
					{
						CustomAutoComplete();
					}
					TextChanged?.Invoke(sender, e);
				}

				if (_selectedIndex != _comboBox.SelectedIndex)
				{
					if (_comboBox.SelectedItem is ValueListItem valueListItem)
					{
						_selectedIndex = _comboBox.SelectedIndex;
						_selectedItem = valueListItem.DataValue;
					}
					else
					{
						_selectedItem = null;
						_selectedIndex = -1;
					}

					SelectedIndexChanged?.Invoke(sender, e);
				}
			}
		}

		/// <summary>
		/// Completes typed text to the first list entry whose string starts with it. For example,
		/// with _text "Ap" and entries "Banana", "Apple", "Apricot", the text becomes "Apple" with
		/// selection start 2 and length 3. The typed "Ap" stays, and "ple" is selected so further
		/// typing replaces it. Exceptions are logged through a resolved logger rather than thrown.
		/// </summary>
		private void CustomAutoComplete()
		{
			if (string.IsNullOrWhiteSpace(_text) || _comboBox.ValueList.ValueListItems.Count == 0)
			{
				return;
			}

			var comboBoxItemsList = new List<string>();
			try
			{
				Array.ForEach(_comboBox.ValueList.ValueListItems.All, value => comboBoxItemsList.Add(value.ToString()));
				if (comboBoxItemsList.Count <= 0)
				{
					return;
				}

				// string.StartsWith(string) is case-sensitive and culture-sensitive.
				var match = comboBoxItemsList.Find(w => w.StartsWith(_text));
				if (string.IsNullOrWhiteSpace(match))
				{
					return;
				}

				// The flag is cleared while the text is written, so a value change raised by this
				// write cannot start a nested completion. It is set again afterwards.
				IsCustomAutoCompletemplete = false;
				var startIndex = _text.Length;
				var length = match.Length - _text.Length;
				_comboBox.Text = match;
				SetSelection(startIndex, length);
				IsCustomAutoCompletemplete = true;

			}
			catch (Exception e)
			{
				var l = StudioPluginManager.Resolve<ILogger<IgCommandBarComboBox>>();
				l.LogError(e, "Failed to retrive autocomplete text for: " + _text);
			}
		}

		/// <summary>
		/// Has effect only while the tool is in edit mode; otherwise the call is ignored.
		/// </summary>
		public void SetSelection(int start, int lenght)
		{
			if (_comboBox != null && _comboBox.IsInEditMode)
			{
				_comboBox.SelectionStart = start;
				_comboBox.SelectionLength = lenght;
			}
		}

		/// <summary>
		/// Focuses the tool only when it can be activated, is visible, has a UI element, and sits
		/// on the ribbon tab that is currently selected.
		/// </summary>
		public virtual void SetFocus()
		{
			if (_comboBox?.CanActivate == true &&
				_comboBox.VisibleResolved &&
				_comboBox.UIElement != null &&
				IsActiveTab())
			{
				_comboBox.IsActiveTool = true;
				_comboBox.IsInEditMode = true;
			}
		}

		/// <summary>
		/// Returns false when the tool is not in a ribbon group or the group has no ribbon.
		/// </summary>
		private bool IsActiveTab() => _comboBox.OwningRibbonGroup?.Tab != null &&
									 _comboBox.OwningRibbonGroup.Ribbon != null &&
									 _comboBox.OwningRibbonGroup.Tab == _comboBox.OwningRibbonGroup.Ribbon.SelectedTab;

		/// <summary>
		/// Disposes only the inserted instance; the shared tool stays in the manager's Tools.
		/// </summary>
		public override void Dispose()
		{
			if (_comboBox != null)
			{
				_comboBox.Dispose();
				_comboBox = null;
			}
		}

		#region Implementation of ICommandBarComboBox

		/// <summary>
		/// Converted to the library enum by numeric value, so both enums must give their members
		/// the same values.
		/// </summary>
		public CommandBarComboBoxDropDownStyle DropDownStyle
		{
			get => _dropDownStyle;
			set
			{
				_dropDownStyle = value;
				if (_comboBox != null)
				{
					_comboBox.DropDownStyle = (Infragistics.Win.DropDownStyle)_dropDownStyle;
				}
			}
		}

		public bool Sorted
		{
			get => _sorted;
			set
			{
				_sorted = value;
				if (_comboBox != null)
				{
					_comboBox.ValueList.SortStyle = _sorted ? ValueListSortStyle.Ascending : ValueListSortStyle.None;
				}
			}
		}

		/// <summary>
		/// Selects the list entry whose DataValue matches. _selectedIndex is not set here;
		/// OnToolValueChanged updates it when the tool reports the change.
		/// </summary>
		public object SelectedItem
		{
			get => _selectedItem;
			set
			{
				_selectedItem = value;
				if (_comboBox != null)
				{
					_comboBox.SelectedItem = _comboBox.ValueList.FindByDataValue(_selectedItem);
				}
			}
		}

		public int SelectedIndex
		{
			get => _selectedIndex;
			set
			{
				_selectedIndex = value;
				if (_comboBox != null)
				{
					_comboBox.SelectedIndex = _selectedIndex;
				}
			}
		}

		public int Width
		{
			get => _width;
			set
			{
				_width = value;
				if (_comboBox != null)
				{
					_comboBox.SharedProps.Width = _width;
				}
			}
		}

		public string Text
		{
			get => _text;
			set
			{
				_text = value;
				if (_comboBox != null)
				{
					_comboBox.Text = _text;
				}
			}
		}

		public string ToolTipText
		{
			get => _tooltipText;
			set
			{
				_tooltipText = value;
				if (_comboBox != null)
				{
					_comboBox.SharedProps.ToolTipText = GetToolTipText();
				}
			}
		}

		public string Caption
		{
			get => _caption;
			set
			{
				_caption = value;
				if (_comboBox != null)
				{
					_comboBox.SharedProps.Caption = _caption;
				}
			}
		}

		public string KeyTip
		{
			get => _keyTip;
			set
			{
				_keyTip = value;
				if (_comboBox != null)
				{
					_comboBox.SharedProps.KeyTip = _keyTip;
				}
			}
		}

		public Shortcut Shortcut
		{
			get => _shortcut;
			set
			{
				_shortcut = value;
				if (_comboBox != null)
				{
					_comboBox.SharedProps.Shortcut = _shortcut;
				}
			}
		}

		/// <summary>
		/// Only AppendAndDisplaySuggestion switches on the tool's built-in completion. Any other
		/// value turns it off.
		/// </summary>
		public AutoCompleteType AutoComplete
		{
			get => _autoCompleteType;
			set
			{
				_autoCompleteType = value;
				if (_comboBox != null)
				{
					_comboBox.AutoComplete = AutoComplete == AutoCompleteType.AppendAndDisplaySuggestion;
				}
			}
		}

		/// <summary>
		/// Gate for CustomAutoComplete. It is false by default, so custom completion stays off
		/// until something sets it.
		/// </summary>
		protected bool IsCustomAutoCompletemplete { get; set; }

		/// <summary>
		/// Before Create this returns the system default font. After Create it builds a font from
		/// the tool's small appearance, using the default font as the base and as the fallback when
		/// the result is null.
		/// </summary>
		public System.Drawing.Font Font
		{
			get
			{
				var font = System.Drawing.SystemFonts.DefaultFont;
				if (_comboBox != null)
				{
					font = _comboBox.SharedProps.AppearancesSmall.Appearance.CreateFont(System.Drawing.SystemFonts.DefaultFont) ?? System.Drawing.SystemFonts.DefaultFont;
				}

				return font;
			}
		}

		#endregion
	}
}
