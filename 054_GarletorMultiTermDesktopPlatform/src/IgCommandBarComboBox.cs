/*
 * Wraps an Infragistics ComboBoxTool as a command bar combo box. Each property keeps its value in
 * a field. Once a tool instance exists, the setter also pushes the value to that instance. Create
 * builds the shared tool in the toolbars manager from those fields, then inserts an instance into
 * the given collection and keeps it in _comboBox. ToolValueChanged copies the tool's text and
 * selection back into the fields and raises TextChanged and SelectedIndexChanged. While the tool's
 * own auto-complete is off and the custom flag is set, typed text is completed from the first
 * matching item. Any change to Items rebuilds the tool's value list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using ComboBoxTool = Infragistics.Win.UltraWinToolbars.ComboBoxTool;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	public class IgCommandBarComboBox : AbstractCommandBarItem, ICommandBarComboBox
	{
		protected ComboBoxTool _comboBox;
		/// <summary>
		/// -1 means "no selection". Create skips applying it, and OnToolValueChanged resets to it
		/// when the tool has no ValueListItem selected.
		/// </summary>
		private int _selectedIndex = -1;
		private CommandBarComboBoxDropDownStyle _dropDownStyle;
		private object _selectedItem;
		private string _text = string.Empty;
		private string _tooltipText;
		private string _caption;
		private string _keyTip;
		private Shortcut _shortcut;
		/// <summary>
		/// Items is the source for the tool's value list. Any change to it, whether add, remove or
		/// clear, rebuilds the whole list in collection order. Sorting is done by the tool's
		/// SortStyle, not by this collection.
		/// </summary>
		private readonly ObservableCollection<object> _items = new ObservableCollection<object>();
		private bool _sorted;
		private int _width;
		private bool _isCustomAutoComplete;
		private AutoCompleteType _autoCompleteType;

		public IgCommandBarComboBox(string id) : base(id)
		{
			// Subscribing here means changes made before Create are only stored, and changes made
			// after Create rebuild the list at once.
			_items.CollectionChanged += ItemsOnListChanged;
		}

		/// <summary>
		/// Clears and re-adds every item rather than applying the change, so the list always
		/// matches _items. The cached selection fields are not touched here.
		/// </summary>
		private void ItemsOnListChanged(object sender, System.EventArgs eventArgs)
		{
            if (_comboBox != null)
            {
                _comboBox.ValueList.ValueListItems.Clear();
                AddItems(_comboBox);
            }
		}

		private void AddItems(ComboBoxTool comboBox)
		{
			foreach (var item in _items)
			{
				comboBox.ValueList.ValueListItems.Add(item);
			}
		}

		/// <summary>
		/// Falls back from ToolTipText to Caption to empty. For example, with ToolTipText null and
		/// Caption "Find", the result is "Find".
		/// </summary>
		private string GetToolTipText()
		{
			if (string.IsNullOrEmpty(ToolTipText))
			{
				if (string.IsNullOrEmpty(Caption))
				{
					return string.Empty;
				}
				return Caption;
			}
			return ToolTipText;
		}

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			IgCommandBarItemCollection igNativeCommandBarItemCollection = (IgCommandBarItemCollection) nativeCommandBarItemCollection;
			UltraToolbarsManager manager = igNativeCommandBarItemCollection.Manager;
			// The tool is shared in the manager under TypedId. Only the first Create configures it
			// from the fields and hooks its events. Later calls for other collections reuse it, so
			// the handlers are attached once.
			if (manager.Tools.IndexOf(TypedId) == -1 && !manager.Tools.Exists(TypedId))
			{
				ComboBoxTool comboBoxTool = new ComboBoxTool(TypedId);
				AddItems(comboBoxTool);
				// The direct enum cast converts by underlying value, so the two enums' numbers
				// must line up.
				comboBoxTool.DropDownStyle = (Infragistics.Win.DropDownStyle)_dropDownStyle;
				comboBoxTool.SharedProps.Enabled = Enabled;
				comboBoxTool.SharedProps.Visible = Visible;
				comboBoxTool.SharedProps.Width = _width;
                // Only Standard turns on the tool's built-in auto-complete. Any other value leaves
                // it off, which is the condition OnToolValueChanged checks before running
                // CustomAutoComplete.
                comboBoxTool.AutoComplete = AutoComplete == AutoCompleteType.Standard;
				comboBoxTool.ValueList.SortStyle = _sorted ? ValueListSortStyle.Ascending : ValueListSortStyle.None;
				comboBoxTool.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
				comboBoxTool.SharedProps.Caption = _caption;
				comboBoxTool.SharedProps.Shortcut = _shortcut;
				comboBoxTool.SharedProps.ToolTipText = GetToolTipText();
				comboBoxTool.SharedProps.KeyTip = _keyTip;
				comboBoxTool.Text = _text;
				// The index is applied first. If _selectedItem is also in Items, the lookup below
				// sets the selection again by value.
				if (_selectedIndex != -1)
				{
					comboBoxTool.SelectedIndex = _selectedIndex;
				}
				if (_items.Contains(_selectedItem))
				{
					comboBoxTool.SelectedItem = comboBoxTool.ValueList.FindByDataValue(_selectedItem);
				}

				manager.Tools.Add(comboBoxTool);

				comboBoxTool.ToolValueChanged += OnToolValueChanged;
				comboBoxTool.ToolKeyDown += OnToolKeyDown;
			}

			// An instance is inserted only once per collection. _comboBox points at the most
			// recently inserted one, and its Tag links the instance back to this wrapper.
			if (igNativeCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
			{
				_comboBox = (ComboBoxTool) igNativeCommandBarItemCollection.Tools.InsertTool(index, TypedId);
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

        public event EventHandler SelectedIndexChanged;

        public event EventHandler TextChanged;

        public event KeyEventHandler KeyDown;

		private void OnToolKeyDown(object sender, ToolKeyEventArgs e)
		{
			if (e.Tool == _comboBox && KeyDown != null)
			{
				KeyDown(sender, e);
			}
		}

		/// <summary>
		/// Text is synced before the selection. The selection is compared against the cached index,
		/// so an unchanged index raises no SelectedIndexChanged.
		/// </summary>
		protected virtual void OnToolValueChanged(object sender, ToolEventArgs e)
		{
			if (e.Tool == _comboBox)
			{
				if (_text != _comboBox.Text)
				{
					_text = _comboBox.Text;
                    // CustomAutoComplete clears the flag while it writes the text. If that write
                    // brings the handler back, the nested pass does not complete again.
                    if (!_comboBox.AutoComplete && IsCustomAutoCompletemplete)
                    {
                        CustomAutoComplete();
                    }
                    if (TextChanged != null)
					{
						TextChanged(sender, e);
					}
				}
				if (_selectedIndex != _comboBox.SelectedIndex)
				{
					// When the tool has no ValueListItem selected, for example after free typing,
					// both the item and the index are cleared.
					if (_comboBox.SelectedItem is ValueListItem selectedItem)
					{
						_selectedIndex = _comboBox.SelectedIndex;
						_selectedItem = selectedItem.DataValue;
					}
					else
					{
						_selectedItem = null;
						_selectedIndex = -1;
					}
					if (SelectedIndexChanged != null)
					{
						SelectedIndexChanged(sender, e);
					}
				}
			}
		}

        /// <summary>
        /// Example: with items "Apple" and "Apricot" and typed "Ap", the first match in list order,
        /// "Apple", becomes the text. SetSelection(2, 3) then selects "ple", so further typing
        /// replaces the suggestion. The match uses StartsWith(string), which is case- and
        /// culture-sensitive.
        /// </summary>
        private void CustomAutoComplete()
        {
            if (string.IsNullOrWhiteSpace(_text) || _comboBox.ValueList.ValueListItems.Count == 0) return;

            var comboBoxItemsList = new List<string>();
            try
            {
                // Candidates are the ToString of each value list item.
                Array.ForEach(_comboBox.ValueList.ValueListItems.All, value => comboBoxItemsList.Add(value.ToString()));
                if (comboBoxItemsList.Count <= 0) return;
                var autoCompleteItem = comboBoxItemsList
                    .Where(w => w.StartsWith(_text))
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(autoCompleteItem))
                {
                    IsCustomAutoCompletemplete = false;
                    var start = _text.Length;
                    var length = autoCompleteItem.Length - _text.Length;
                    _comboBox.Text = autoCompleteItem;
                    SetSelection(start, length);
					IsCustomAutoCompletemplete = true;
                }
            }
            catch (Exception ex)
            {
                GlobalServices.LoggingService.GetLogger(nameof(IgCommandBarComboBox))
                    .Error($"Failed to retrive autocomplete text for: {_text}, error: {ex.Message}");
            }
        }

        /// <summary>
        /// Has no effect unless the instance exists and is in edit mode.
        /// </summary>
        public void SetSelection(int start, int lenght)
        {
            if(_comboBox != null && _comboBox.IsInEditMode)
            {
                _comboBox.SelectionStart = start;
                _comboBox.SelectionLength = lenght;
            }
            
        }

		/// <summary>
		/// Activates the tool and enters edit mode only when it can be activated, is visible, has a
		/// UI element and sits on the selected ribbon tab.
		/// </summary>
		public virtual void SetFocus()
		{
			if (_comboBox != null && _comboBox.CanActivate &&
			    _comboBox.VisibleResolved && _comboBox.UIElement != null && IsActiveTab())
			{
				_comboBox.IsActiveTool = true;
				_comboBox.IsInEditMode = true;
			}
		}
		
		/// <summary>
		/// Returns false when the tool is not in a ribbon group, so SetFocus does nothing outside a
		/// ribbon.
		/// </summary>
		bool IsActiveTab()
		{
			return _comboBox.OwningRibbonGroup != null
			       && _comboBox.OwningRibbonGroup.Tab != null
			       && _comboBox.OwningRibbonGroup.Ribbon != null
			       && _comboBox.OwningRibbonGroup.Tab == _comboBox.OwningRibbonGroup.Ribbon.SelectedTab;
		}

		/// <summary>
		/// Disposes only the instance held in _comboBox. The shared tool stays in the manager.
		/// </summary>
		public override void Dispose()
		{
			if (_comboBox != null)
			{
				_comboBox.Dispose();
				_comboBox = null;
			}
		}

		/// <summary>
		/// Every setter from here through AutoComplete stores the value and writes it to the
		/// instance only if Create has run. Before that, Create applies the stored values.
		/// </summary>
		public CommandBarComboBoxDropDownStyle DropDownStyle
		{
			get { return _dropDownStyle; }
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
			get { return _sorted; }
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
		/// _selectedIndex is not updated here. It follows only when ToolValueChanged reports a new
		/// selection.
		/// </summary>
		public object SelectedItem
		{
			get { return _selectedItem; }
            set
			{
				_selectedItem = value;
                if (_comboBox != null)
                {
                    _comboBox.SelectedItem = _comboBox.ValueList.FindByDataValue(_selectedItem);
                }
            }
		}

		/// <summary>
		/// _selectedItem is not updated here. It follows only through ToolValueChanged.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                if (_comboBox != null)
                {
                    _comboBox.SelectedIndex = _selectedIndex;
                }
            }
		}

		public ObservableCollection<object> Items
		{
			get { return _items; }
		}

		public int Width
		{
			get { return _width; }
            set
            {
                _width = value;
                if (_comboBox != null)
                {
                    _comboBox.SharedProps.Width = _width;
                }
            }
		}
		/// <summary>
		/// Does not raise TextChanged itself.
		/// </summary>
		public string Text
		{
			get { return _text; }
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
			get { return _tooltipText; }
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
			get { return _caption; }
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
			get { return _keyTip; }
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
			get { return _shortcut; }
            set
            {
                _shortcut = value;
                if (_comboBox != null)
                {
                    _comboBox.SharedProps.Shortcut = _shortcut;
                }
            }
		}

		public AutoCompleteType AutoComplete
		{
			get { return _autoCompleteType; }
            set
            {
                _autoCompleteType = value;
                if (_comboBox != null)
                {
                    _comboBox.AutoComplete = AutoComplete == AutoCompleteType.Standard;
                }
            }
		}

		/// <summary>
		/// Protected switch for completing text from the item list. It takes effect only while the
		/// built-in AutoComplete is off.
		/// </summary>
		protected bool IsCustomAutoCompletemplete
		{
			get { return _isCustomAutoComplete; }
			set { _isCustomAutoComplete = value; }
		}

        /// <summary>
        /// Returns the system default font until the tool exists, or when the small appearance
        /// yields no font.
        /// </summary>
        public Font Font
        {
            get
            {
                var font = SystemFonts.DefaultFont;
                if (_comboBox != null)
                {
                    font = _comboBox.SharedProps.AppearancesSmall.Appearance.CreateFont(SystemFonts.DefaultFont) ?? SystemFonts.DefaultFont;
                }
                return font;
            }
        }
    }
}
