/*
 * Implements a two-list column chooser for a target DataList. OnLoad splits that list's columns
 * into available (hidden) and selected (visible) ArrayLists and fills the sort and group combos.
 * Add, remove, up and down edit those ArrayLists only, then rebind the two inner DataLists, and
 * UpdateButtons keeps the button and combo states in step with the selections. Nothing reaches the
 * target until ApplyChanges reorders and shows or hides its columns and sets its sort and group
 * columns. ValidateInput is meant to precede it, and CreateUIState reads the target's sort
 * settings, so it reflects the combos only after ApplyChanges.
 */
using System.Windows.Forms;
using System.Linq;

namespace Garletor.Platform.UI.DataListControl {
    public partial class DataListColumnChooser : System.Windows.Forms.UserControl {
        /// <summary>
        /// Both lists hold DataListColumn objects of the target DataList and are created only in
        /// OnLoad when DataList is set. Methods that use them rely on OnLoad having run first.
        /// </summary>
        private System.Collections.ArrayList _availableColumns;
        private System.Collections.ArrayList _selectedColumns;
        private System.Windows.Forms.Label _availableColumnsLabel;
        private System.Windows.Forms.Label _columnsLabel;
        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.Button _removeButton;
        private System.Windows.Forms.Button _upButton;
        private System.Windows.Forms.Button _downButton;
        private System.Windows.Forms.ComboBox _groupByComboBox;
        private System.Windows.Forms.CheckBox _groupByCheckBox;
        private System.Windows.Forms.ComboBox _sortByComboBox;
        private System.Windows.Forms.CheckBox _sortByCheckBox;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.TextBox _nameTextBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Inner lists whose rows are the DataListColumn objects themselves, shown through their
        /// Name and Category properties.
        /// </summary>
        private DataList _selectedColumnsList;
        private DataList _availableColumnsList;


        public DataListColumnChooser() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Configures the inner lists: the available list sorts by name and groups by a hidden,
        /// zero-width Category column whose group headers omit the column name, and both lists drop
        /// their headers. Selection changes in either list refresh the button states.
        /// </summary>
        private void Init() {
            DataListColumn nameColumn = new DataListColumn();
            nameColumn.Name = "Name";
            nameColumn.DataMember = "Name";
            _availableColumnsList.Columns.Add(nameColumn);

            DataListColumn categoryColumn = new DataListColumn();
            categoryColumn.Name = "Category";
            categoryColumn.DataMember = "Category";
            categoryColumn.Visible = false;
            categoryColumn.MinWidth = 0;
            categoryColumn.Width = 0;
            ((DataList.DefaultGroupDataFormatter)((DataList.DefaultGroupRenderer)categoryColumn.GroupRenderer).DataFormatter).ShowGroupColumnName = false;
            _availableColumnsList.Columns.Add(categoryColumn);

            _availableColumnsList.SortColumn = nameColumn;
            _availableColumnsList.GroupColumn = categoryColumn;

            DataListColumn selectedColumn = new DataListColumn();
            selectedColumn.Name = "Name";
            selectedColumn.DataMember = "Name";
            _selectedColumnsList.Columns.Add(selectedColumn);

            _selectedColumnsList.SelectedRowsChanged += _selectedColumnsList_SelectedRowsChanged;

            _selectedColumnsList.ShowHeader = false;
            _availableColumnsList.ShowHeader = false;

            _availableColumnsList.SelectedRowsChanged += _availableColumnsList_SelectedRowsChanged;
        }

        /// <summary>
        /// Moves every selected column back to the available set; the selection offset of 0 keeps
        /// any current row highlight where it is, or on the last row if that row is now gone.
        /// </summary>
        public void ClearSelectedColumns() {
            _availableColumns.AddRange(_selectedColumns);
            _selectedColumns.Clear();
            UpdateAvailableColumnsList();
            UpdateSelectedColumnsList(0);
        }

        public bool CanEditName {
            get { return !_nameTextBox.ReadOnly; }
            set { _nameTextBox.ReadOnly = !value; }
        }

        protected override void OnLoad(System.EventArgs e) {
            // The body runs only when a target DataList is set, so the ArrayLists stay null and
            // the lists stay empty otherwise.
            if (DataList != null) {
                if (!CanEditName) {
                    // When the name cannot be edited, the box shows the name of the target's
                    // active saved state.
                    _nameTextBox.Text = DataList.GetUIStateCollection().GetActiveStateObject().Name;
                }

                _availableColumns = new System.Collections.ArrayList();
                _selectedColumns = new System.Collections.ArrayList();
                bool showGroupSelector = false;

                foreach (DataListColumn column in DataList.Columns) {
                    // A single uncategorized column is enough to turn off category grouping for
                    // the whole available list.
                    if (column.Category == null) {
                        showGroupSelector = true;
                    }
                    if (column.Visible) {
                        _selectedColumns.Add(column);
                    } else {
                        _availableColumns.Add(column);
                    }

                    // Every column can be a sort column, but only Groupable ones are offered for
                    // grouping.
                    _sortByComboBox.Items.Add(column);

                    if (column.Groupable) {
                        _groupByComboBox.Items.Add(column);
                    }
                }

                if (showGroupSelector) {
                    _availableColumnsList.GroupColumn = null;
                }

                // Setting MinWidth to the visible body width stretches the single column across
                // the list.
                _availableColumnsList.Columns[0].MinWidth = _availableColumnsList.Body.ClientSize.Width;
                _selectedColumnsList.Columns[0].MinWidth = _selectedColumnsList.Body.ClientSize.Width;

                UpdateAvailableColumnsList();
                UpdateSelectedColumnsList(0);

                // Each checkbox reflects whether the target currently has a sort or group column,
                // and the combo preselects it.
                _sortByCheckBox.Checked = (DataList.SortColumn != null);
                _groupByCheckBox.Checked = (DataList.GroupColumn != null);
                _sortByComboBox.SelectedItem = DataList.SortColumn;
                _groupByComboBox.SelectedItem = DataList.GroupColumn;

                AdjustComboBoxWidth(_sortByComboBox);
                AdjustComboBoxWidth(_groupByComboBox);

                UpdateButtons();
            }

            base.OnLoad(e);
        }

        private void UpdateAvailableColumnsList() {
            // Records which groups are expanded, keyed by group value, because rebinding
            // DataSource rebuilds the groups collapsed.
            System.Collections.Hashtable expansion = new System.Collections.Hashtable();

            if (_availableColumnsList.GroupColumn != null) {
                foreach (DataListGroup group in _availableColumnsList.Groups) {
                    if (group.Expanded) {
                        expansion[group.Value] = true;
                    }
                }
            }

            System.Drawing.Point currentScrollPosition = _availableColumnsList.Body.AutoScrollPosition;

            _availableColumnsList.DataSource = _availableColumns;

            if (_availableColumnsList.GroupColumn != null) {
                foreach (DataListGroup group in _availableColumnsList.Groups) {
                    if (expansion[group.Value] != null) {
                        group.Expanded = true;
                    }
                }
            }

            // AutoScrollPosition reads back as negative coordinates but is set with positive ones,
            // hence the negation to restore the old scroll place.
            _availableColumnsList.Body.AutoScrollPosition = new System.Drawing.Point(-currentScrollPosition.X, -currentScrollPosition.Y);

            _availableColumnsList.Columns[0].SizeToFit();
        }

        /// <summary>
        /// selectionOffset moves the highlight along with a moved item. With 3 rows and row 2
        /// selected, removing it leaves 2 rows: selectedRow 2 is out of range, so row 1, the last,
        /// is selected instead. Without a prior selection nothing is selected.
        /// </summary>
        private void UpdateSelectedColumnsList(int selectionOffset) {
            int selectedRow = -1;

            if (_selectedColumnsList.SelectedRows.Count > 0) {
                // The view index is read before rebinding, since the new DataSource replaces the
                // rows.
                selectedRow = _selectedColumnsList.SelectedRows[0].ViewIndex + selectionOffset;
            }

            _selectedColumnsList.DataSource = _selectedColumns;

            if (selectedRow >= 0 && selectedRow < _selectedColumnsList.Rows.Count) {
                _selectedColumnsList.GetRowAtViewIndex(selectedRow).Selected = true;
            } else if (selectedRow >= 0 && _selectedColumnsList.Rows.Count > 0) {
                _selectedColumnsList.GetRowAtViewIndex(_selectedColumnsList.Rows.Count - 1).Selected = true;
            }

            _selectedColumnsList.Columns[0].SizeToFit();
        }

        /// <summary>
        /// The name checks apply only when the name is editable: it must be non-blank and not
        /// already used by a view of the target. At least one column must stay visible in every
        /// case. Each failure shows an error and returns false.
        /// </summary>
        public bool ValidateInput() {
            if (CanEditName) {
                if (_nameTextBox.Text.Trim().Length == 0) {
                    Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(StringResources.DataListColumnChooser_PleaseSpecifyName);
                    _nameTextBox.Focus();
                    return false;
                }
                if (DataList.HasView(_nameTextBox.Text)) {
                    Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(StringResources.DataListColumnChooser_ViewWithSameNameAlreadyExists);
                    _nameTextBox.Focus();
                    return false;
                }
            }
            if (_selectedColumns.Count == 0) {
                Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(StringResources.DataListColumnChooser_SelectAtLeastOneColumn);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the selected columns in order and moves each into slot i of the target's columns,
        /// then hides every column from i on. For example, with target order A,B,C and selection
        /// C,A, C moves to slot 0 giving C,A,B, A is already in slot 1, and B at slot 2 is hidden.
        /// BeginUpdate and EndUpdate bracket the changes, and SaveState runs after them.
        /// </summary>
        public void ApplyChanges() {
            DataList.BeginUpdate();

            int i = 0;

            foreach (DataListColumn column in _selectedColumns) {
                if (DataList.Columns[i] != column) {
                    int index = DataList.Columns.IndexOf(column);
                    DataList.Columns.Move(index, i);
                }

                column.Visible = true;
                i++;
            }

            while (i < DataList.Columns.Count) {
                DataList.Columns[i].Visible = false;
                i++;
            }

            // An unchecked box clears the setting regardless of the combo's selection.
            if (_sortByCheckBox.Checked) {
                DataList.SortColumn = (DataListColumn)_sortByComboBox.SelectedItem;
            } else {
                DataList.SortColumn = null;
            }

            if (_groupByCheckBox.Checked) {
                DataList.GroupColumn = (DataListColumn)_groupByComboBox.SelectedItem;
            } else {
                DataList.GroupColumn = null;
            }

            DataList.EndUpdate();
            DataList.SaveState();
        }

        /// <summary>
        /// Builds a saved-view description from the name box, the target's current sort and group
        /// settings, and the selected columns in order with their widths. Hidden columns are not
        /// recorded at all.
        /// </summary>
        public DataList.UIState CreateUIState(string id) {
            DataList.UIState state = new DataList.UIState();

            state.Id = id;
            state.Name = _nameTextBox.Text;
            state.SortOrder = DataList.SortOrder;
            state.SortColumnDataMember = DataList.SortColumn != null ? DataList.SortColumn.DataMember : null;
            state.GroupColumnDataMember = DataList.GroupColumn != null ? DataList.GroupColumn.DataMember : null;

            foreach (DataListColumn column in _selectedColumns) {
                state.Columns.Add(new DataList.UIState.ColumnState(column.DataMember, column.Width, true));
            }

            return state;
        }

        private void UpdateButtons() {
            _addButton.Enabled = _availableColumnsList.SelectedRows.Count > 0;
            _removeButton.Enabled = _selectedColumnsList.SelectedRows.Count > 0;
            // Up and down need exactly one selected row that is not already at the top or bottom,
            // so the moves in the click handlers stay in range.
            _upButton.Enabled = _selectedColumnsList.SelectedRows.Count == 1 && _selectedColumnsList.SelectedRows[0].ViewIndex > 0;
            _downButton.Enabled = _selectedColumnsList.SelectedRows.Count == 1 && _selectedColumnsList.SelectedRows[0].ViewIndex < _selectedColumns.Count - 1;

            _sortByComboBox.Enabled = _sortByCheckBox.Checked;
            // With no Groupable columns the group checkbox is disabled, and that in turn disables
            // the group combo.
            _groupByCheckBox.Enabled = _groupByComboBox.Items.Count > 0;
            _groupByComboBox.Enabled = _groupByCheckBox.Enabled && _groupByCheckBox.Checked;
        }

        /// <summary>
        /// Widens the combo and its drop-down to the widest item text, adding the scrollbar width
        /// when the items exceed MaxDropDownItems. The current DropDownWidth is included in the
        /// maximum, so the width never shrinks. For example, a width of 120 and a longest item
        /// measuring 150.7 give 150.
        /// </summary>
        private void AdjustComboBoxWidth(System.Windows.Forms.ComboBox comboBox) {
            int width = comboBox.DropDownWidth;
            System.Drawing.Font font = comboBox.Font;
            int vertScrollBarWidth =
                (comboBox.Items.Count > comboBox.MaxDropDownItems) ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0;


            var itemsList = comboBox.Items.Cast<object>().Select(item => item.ToString());

            using (System.Drawing.Graphics g = comboBox.CreateGraphics()) {
                width = itemsList.Select(s => (int)g.MeasureString(s, font).Width + vertScrollBarWidth).Concat(new[] { width }).Max();
            }

            comboBox.Width = width;
            comboBox.DropDownWidth = width;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataListColumnChooser));
            DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new DataList.DefaultTrailingColumnRenderer();
            DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer2 = new DataList.DefaultTrailingColumnRenderer();
            this._availableColumnsLabel = new System.Windows.Forms.Label();
            this._columnsLabel = new System.Windows.Forms.Label();
            this._addButton = new System.Windows.Forms.Button();
            this._removeButton = new System.Windows.Forms.Button();
            this._upButton = new System.Windows.Forms.Button();
            this._downButton = new System.Windows.Forms.Button();
            this._groupByComboBox = new System.Windows.Forms.ComboBox();
            this._groupByCheckBox = new System.Windows.Forms.CheckBox();
            this._sortByComboBox = new System.Windows.Forms.ComboBox();
            this._sortByCheckBox = new System.Windows.Forms.CheckBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameTextBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._selectedColumnsList = new Garletor.Platform.UI.DataListControl.DataList();
            this._availableColumnsList = new Garletor.Platform.UI.DataListControl.DataList();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _availableColumnsLabel
            // 
            resources.ApplyResources(this._availableColumnsLabel, "_availableColumnsLabel");
            this._tableLayoutPanel.SetColumnSpan(this._availableColumnsLabel, 3);
            this._availableColumnsLabel.Name = "_availableColumnsLabel";
            // 
            // _columnsLabel
            // 
            resources.ApplyResources(this._columnsLabel, "_columnsLabel");
            this._columnsLabel.Name = "_columnsLabel";
            // 
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _removeButton
            // 
            resources.ApplyResources(this._removeButton, "_removeButton");
            this._removeButton.Name = "_removeButton";
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // _upButton
            // 
            resources.ApplyResources(this._upButton, "_upButton");
            this._upButton.Name = "_upButton";
            this._upButton.Click += new System.EventHandler(this._upButton_Click);
            // 
            // _downButton
            // 
            resources.ApplyResources(this._downButton, "_downButton");
            this._downButton.Name = "_downButton";
            this._downButton.Click += new System.EventHandler(this._downButton_Click);
            // 
            // _groupByComboBox
            // 
            resources.ApplyResources(this._groupByComboBox, "_groupByComboBox");
            this._tableLayoutPanel.SetColumnSpan(this._groupByComboBox, 2);
            this._groupByComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._groupByComboBox.Name = "_groupByComboBox";
            // 
            // _groupByCheckBox
            // 
            resources.ApplyResources(this._groupByCheckBox, "_groupByCheckBox");
            this._groupByCheckBox.Name = "_groupByCheckBox";
            this._groupByCheckBox.CheckedChanged += new System.EventHandler(this._groupByCheckBox_CheckedChanged);
            // 
            // _sortByComboBox
            // 
            resources.ApplyResources(this._sortByComboBox, "_sortByComboBox");
            this._tableLayoutPanel.SetColumnSpan(this._sortByComboBox, 2);
            this._sortByComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._sortByComboBox.Name = "_sortByComboBox";
            // 
            // _sortByCheckBox
            // 
            resources.ApplyResources(this._sortByCheckBox, "_sortByCheckBox");
            this._sortByCheckBox.Name = "_sortByCheckBox";
            this._sortByCheckBox.CheckedChanged += new System.EventHandler(this._sortByCheckBox_CheckedChanged);
            // 
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _nameTextBox
            // 
            resources.ApplyResources(this._nameTextBox, "_nameTextBox");
            this._tableLayoutPanel.SetColumnSpan(this._nameTextBox, 2);
            this._nameTextBox.Name = "_nameTextBox";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._nameLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._selectedColumnsList, 3, 2);
            this._tableLayoutPanel.Controls.Add(this._groupByCheckBox, 0, 8);
            this._tableLayoutPanel.Controls.Add(this._availableColumnsLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._sortByCheckBox, 0, 7);
            this._tableLayoutPanel.Controls.Add(this._downButton, 2, 6);
            this._tableLayoutPanel.Controls.Add(this._upButton, 2, 5);
            this._tableLayoutPanel.Controls.Add(this._columnsLabel, 3, 1);
            this._tableLayoutPanel.Controls.Add(this._removeButton, 2, 3);
            this._tableLayoutPanel.Controls.Add(this._nameTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._sortByComboBox, 1, 7);
            this._tableLayoutPanel.Controls.Add(this._groupByComboBox, 1, 8);
            this._tableLayoutPanel.Controls.Add(this._addButton, 2, 2);
            this._tableLayoutPanel.Controls.Add(this._availableColumnsList, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _selectedColumnsList
            // 
            resources.ApplyResources(this._selectedColumnsList, "_selectedColumnsList");
            this._selectedColumnsList.BackColor = System.Drawing.Color.White;
            this._selectedColumnsList.CanManageViews = false;
            this._selectedColumnsList.EditAction = Garletor.Platform.UI.DataListControl.EditAction.DoubleClick;
            this._selectedColumnsList.GridLines = false;
            this._selectedColumnsList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._selectedColumnsList.HoldPopupUntilPermanentSelectionChange = false;
            this._selectedColumnsList.Name = "_selectedColumnsList";
            this._tableLayoutPanel.SetRowSpan(this._selectedColumnsList, 5);
            this._selectedColumnsList.ShouldDrawFocusRectangle = true;
            this._selectedColumnsList.ShowFilterControl = false;
            this._selectedColumnsList.ShowHeader = true;
            defaultTrailingColumnRenderer1.Flat = false;
            this._selectedColumnsList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            this._selectedColumnsList.Load += new System.EventHandler(this._selectedColumnsList_Load);
            // 
            // _availableColumnsList
            // 
            resources.ApplyResources(this._availableColumnsList, "_availableColumnsList");
            this._availableColumnsList.BackColor = System.Drawing.Color.White;
            this._availableColumnsList.CanManageViews = false;
            this._tableLayoutPanel.SetColumnSpan(this._availableColumnsList, 2);
            this._availableColumnsList.EditAction = Garletor.Platform.UI.DataListControl.EditAction.DoubleClick;
            this._availableColumnsList.GridLines = false;
            this._availableColumnsList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this._availableColumnsList.HoldPopupUntilPermanentSelectionChange = false;
            this._availableColumnsList.Name = "_availableColumnsList";
            this._tableLayoutPanel.SetRowSpan(this._availableColumnsList, 5);
            this._availableColumnsList.ShouldDrawFocusRectangle = true;
            this._availableColumnsList.ShowFilterControl = false;
            this._availableColumnsList.ShowHeader = true;
            defaultTrailingColumnRenderer2.Flat = false;
            this._availableColumnsList.TrailingColumnRenderer = defaultTrailingColumnRenderer2;
            // 
            // DataListColumnChooser
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "DataListColumnChooser";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Moves each selected row's column object from the available set to the end of the
        /// selected set, then rebinds both lists.
        /// </summary>
        private void _addButton_Click(object sender, System.EventArgs e) {
            foreach (DataListRow row in _availableColumnsList.SelectedRows) {
                _availableColumns.Remove(row.DataObject.Obj);
                _selectedColumns.Add(row.DataObject.Obj);
            }

            UpdateAvailableColumnsList();
            UpdateSelectedColumnsList(0);
        }

        /// <summary>
        /// Returns the chosen columns to the available set, where the name sort and category
        /// grouping place them.
        /// </summary>
        private void _removeButton_Click(object sender, System.EventArgs e) {
            foreach (DataListRow row in _selectedColumnsList.SelectedRows) {
                _selectedColumns.Remove(row.DataObject.Obj);
                _availableColumns.Add(row.DataObject.Obj);
            }

            UpdateAvailableColumnsList();
            UpdateSelectedColumnsList(0);
        }

        /// <summary>
        /// Swaps the column one place earlier; UpdateButtons guarantees index &gt; 0 here. An
        /// offset of -1 keeps the moved column highlighted, so column 2 moving to 1 leaves row 1
        /// selected.
        /// </summary>
        private void _upButton_Click(object sender, System.EventArgs e) {
            DataListColumn currentColumn = (DataListColumn)_selectedColumnsList.GetSelectedObject();
            int index = _selectedColumns.IndexOf(currentColumn);

            _selectedColumns.RemoveAt(index);
            _selectedColumns.Insert(index - 1, currentColumn);

            UpdateSelectedColumnsList(-1);
        }

        /// <summary>
        /// Mirror of the up move; UpdateButtons keeps the column from being the last, and an offset
        /// of +1 follows it down.
        /// </summary>
        private void _downButton_Click(object sender, System.EventArgs e) {
            DataListColumn currentColumn = (DataListColumn)_selectedColumnsList.GetSelectedObject();
            int index = _selectedColumns.IndexOf(currentColumn);

            _selectedColumns.RemoveAt(index);
            _selectedColumns.Insert(index + 1, currentColumn);

            UpdateSelectedColumnsList(1);
        }

        private void _selectedColumnsList_Load(object sender, System.EventArgs e) {

        }

        private void _selectedColumnsList_SelectedRowsChanged(DataList sender) {
            UpdateButtons();
        }

        private void _availableColumnsList_SelectedRowsChanged(DataList sender) {
            UpdateButtons();
        }

        private void _sortByCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            UpdateButtons();
        }

        private void _groupByCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            UpdateButtons();
        }
    }
}
