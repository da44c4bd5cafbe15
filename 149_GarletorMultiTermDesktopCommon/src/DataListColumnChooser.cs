/*
 * Lets the user choose which columns of a target DataList are shown, in what order, and which
 * column the target sorts and groups by. OnLoad splits the target's columns into two ArrayLists,
 * with visible ones as selected and hidden ones as available, and fills the sort and group combo
 * boxes. The add, remove, up and down buttons move the same column objects between those lists and
 * rebind the two inner DataLists. ValidateInput is meant to pass before ApplyChanges writes order,
 * visibility, sort and group back to the target and saves its state. CreateUIState instead builds
 * a new view state from the selection.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	public class DataListColumnChooser : System.Windows.Forms.UserControl
	{
		private DataList _list;
		/// <summary>
		/// Target columns currently hidden, bound as the data source of _availableColumnsList;
		/// created only in OnLoad when DataList is set.
		/// </summary>
		private ArrayList _availableColumns;
		/// <summary>
		/// Target columns to show; their order here is the display order ApplyChanges gives the
		/// target.
		/// </summary>
		private ArrayList _selectedColumns;
		private System.Windows.Forms.Label _availableColumnsLabel;
		private System.Windows.Forms.Label _columnsLabel;
		private System.Windows.Forms.Button _addButton;
		private System.Windows.Forms.Button _removeButton;
		private System.Windows.Forms.Button _upButton;
		private System.Windows.Forms.Button _downButton;
		private DataList _availableColumnsList;
		private DataList _selectedColumnsList;
		private System.Windows.Forms.ComboBox _groupByComboBox;
		private System.Windows.Forms.CheckBox _groupByCheckBox;
		private System.Windows.Forms.ComboBox _sortByComboBox;
		private System.Windows.Forms.CheckBox _sortByCheckBox;
		private System.Windows.Forms.Label _nameLabel;
		private System.Windows.Forms.TextBox _nameTextBox;
		private TableLayoutPanel _tableLayoutPanel;

		private System.ComponentModel.Container components = null;

		public DataListColumnChooser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Init();
		}

		private void Init()
		{
			// The available list shows one name column sorted by name and grouped by a hidden,
			// zero-width Category column, so columns are listed under their category headings.
			DataListColumn col = new DataListColumn();
			col.Name = "Name";
			col.DataMember = "Name";

			_availableColumnsList.Columns.Add(col);

			DataListColumn groupCol = new DataListColumn();
			groupCol.Name = "Category";
			groupCol.DataMember = "Category";
			groupCol.Visible = false;
		    groupCol.MinWidth = 0;
			groupCol.Width = 0;

		    ((DataList.DefaultGroupDataFormatter)((DataList.DefaultGroupRenderer)(groupCol.GroupRenderer)).DataFormatter).ShowGroupColumnName = false;

			_availableColumnsList.Columns.Add(groupCol);

			_availableColumnsList.SortColumn = col;
			_availableColumnsList.GroupColumn = groupCol;

			DataListColumn selectedNameColumn = new DataListColumn();
			selectedNameColumn.Name = "Name";
			selectedNameColumn.DataMember = "Name";

			_selectedColumnsList.Columns.Add(selectedNameColumn);

			// Both selection handlers only refresh the enabled state of the buttons.
			_selectedColumnsList.SelectedRowsChanged += new Garletor.MultiTerm.Desktop.Common.DataListEventHandler(this._selectedColumnsList_SelectedRowsChanged);

			_selectedColumnsList.ShowHeader = false;
			_availableColumnsList.ShowHeader = false;

			_availableColumnsList.SelectedRowsChanged += new Garletor.MultiTerm.Desktop.Common.DataListEventHandler(this._availableColumnsList_SelectedRowsChanged);
		}

		public DataList DataList
		{
			get { return _list; }
			set { _list = value; }
		}

		/// <summary>
		/// Moves every selected column back to available so a new view starts empty; it relies on
		/// OnLoad having created both ArrayLists.
		/// </summary>
		public void ClearSelectedColumns()
		{
			_availableColumns.AddRange( _selectedColumns );
			_selectedColumns.Clear();

			UpdateAvailableColumnsList();
			UpdateSelectedColumnsList(0);
		}

		public bool CanEditName
		{
			get { return !_nameTextBox.ReadOnly; }
			set { _nameTextBox.ReadOnly = !value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			if (DataList != null)
			{
				if (!CanEditName)
				{
					// When the name is not editable, the text box shows the name of the target's
					// active view.
					_nameTextBox.Text = _list.GetUIStateCollection().GetActiveStateObject().Name;
				}

				_availableColumns = new ArrayList();
				_selectedColumns = new ArrayList();
				bool hasGroups = false;
				foreach (DataListColumn col in _list.Columns)
				{
					// Any column with a null Category turns grouping of the available list off
					// below.
					if (col.Category == null)
					{
						hasGroups = true;
					}
					if (col.Visible)
					{
						_selectedColumns.Add( col );
					}
					else
					{
						_availableColumns.Add( col );
					}
					
					// Every column, hidden or visible, is offered for sorting; only groupable ones
					// are offered for grouping.
					_sortByComboBox.Items.Add( col );

					if (col.Groupable)
					{
						_groupByComboBox.Items.Add( col );
					}
				}
				if (hasGroups)
				{
					_availableColumnsList.GroupColumn = null;
				}
				// Making the single name column at least as wide as the list body lets it fill the
				// list.
				_availableColumnsList.Columns[0].MinWidth = _availableColumnsList.Body.ClientSize.Width;
				_selectedColumnsList.Columns[0].MinWidth = _selectedColumnsList.Body.ClientSize.Width;

				UpdateAvailableColumnsList();
				UpdateSelectedColumnsList(0);

				_sortByCheckBox.Checked = _list.SortColumn != null;
				_groupByCheckBox.Checked = _list.GroupColumn != null;

				// The target's own column objects were added as items, so these selections match
				// by reference; a null column leaves nothing selected.
				_sortByComboBox.SelectedItem = _list.SortColumn;
				_groupByComboBox.SelectedItem = _list.GroupColumn;

				AdjustComboBoxWidth( _sortByComboBox );
				AdjustComboBoxWidth( _groupByComboBox );

				UpdateButtons();
			}

			base.OnLoad (e);
		}

		/// <summary>
		/// Rebinding rebuilds the groups, so the values of expanded groups are recorded first and
		/// expanded again afterwards, and the scroll position is saved and restored around the
		/// rebind.
		/// </summary>
		private void UpdateAvailableColumnsList()
		{
			Hashtable table = new Hashtable();
			
			if (_availableColumnsList.GroupColumn != null)
			{
				foreach (DataListGroup group in _availableColumnsList.Groups)
				{
					if (group.Expanded)
					{
						table[ group.Value ] = true;
					}
				}
			}

			Point p = _availableColumnsList.Body.AutoScrollPosition;

			_availableColumnsList.DataSource = _availableColumns;

			if (_availableColumnsList.GroupColumn != null)
			{
				foreach (DataListGroup group in _availableColumnsList.Groups)
				{
					if (table[ group.Value ] != null)
					{
						group.Expanded = true;
					}
				}
			}

			// Negated because AutoScrollPosition reads as negative offsets but is set with
			// positive ones, as in WinForms.
			_availableColumnsList.Body.AutoScrollPosition = new Point(-p.X,-p.Y);
			_availableColumnsList.Columns[0].SizeToFit();
		}

		/// <summary>
		/// selectionOffset makes the selection follow a moved row: a row at view index 2 moved up
		/// is reselected at index 2 - 1 = 1. If the target index is past the end, for example index
		/// 3 after removal leaves 3 rows, the last row (index 2) is selected; with no prior
		/// selection nothing is selected.
		/// </summary>
		private void UpdateSelectedColumnsList(int selectionOffset)
		{
			int viewIndex = -1;
			if (_selectedColumnsList.SelectedRows.Count > 0)
			{
				viewIndex = _selectedColumnsList.SelectedRows[0].ViewIndex + selectionOffset;
			}

			_selectedColumnsList.DataSource = _selectedColumns;

			if (viewIndex >= 0 && viewIndex < _selectedColumnsList.Rows.Count)
			{
				_selectedColumnsList.GetRowAtViewIndex( viewIndex ).Selected = true;
			}
			else if (viewIndex >= 0 && _selectedColumnsList.Rows.Count > 0)
			{
				_selectedColumnsList.GetRowAtViewIndex( _selectedColumnsList.Rows.Count - 1 ).Selected = true;
			}
			_selectedColumnsList.Columns[0].SizeToFit();
		}

		/// <summary>
		/// Shows an error and returns false on the first failed check. The name checks run only
		/// when the name is editable: it must not be blank after trimming and must not already name
		/// a view. At least one column must be selected.
		/// </summary>
		public bool ValidateInput()
		{
			if (CanEditName)
			{
				if (_nameTextBox.Text.Trim().Length == 0)
				{
					Garletor.MultiTerm.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.DataListColumnChooser_PleaseSpecifyName);
					_nameTextBox.Focus();
					return false;
				}

				if (_list.HasView( _nameTextBox.Text ))
				{
					Garletor.MultiTerm.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.DataListColumnChooser_ViewWithSameNameAlreadyExists);
					_nameTextBox.Focus();
					return false;
				}
			}

			if (_selectedColumns.Count == 0)
			{
				Garletor.MultiTerm.Desktop.Platform.Services.GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.DataListColumnChooser_SelectAtLeastOneColumn);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Moves each selected column to the next position in the target's column order, so
		/// afterwards every column from index onward is unselected and gets hidden. Example: target
		/// [A,B,C], selected [C,A]: C moves from 2 to 0 giving [C,A,B], A is already at 1, B is
		/// hidden. The target's state is saved after EndUpdate.
		/// </summary>
		public void ApplyChanges()
		{
			DataList.BeginUpdate();
			int index = 0;
			foreach (DataListColumn col in _selectedColumns)
			{
				if (DataList.Columns[index] != col)
				{
					int oldIndex = DataList.Columns.IndexOf( col );
					DataList.Columns.Move( oldIndex, index );
				}
				col.Visible = true;
				index++;
			}
			for (; index < DataList.Columns.Count; index++)
			{
				DataList.Columns[index].Visible = false;
			}

			if (_sortByCheckBox.Checked)
			{
				// A ticked box with no item chosen casts null, which also clears the sort;
				// grouping below behaves the same way.
				DataList.SortColumn = (DataListColumn)_sortByComboBox.SelectedItem;
			}
			else
			{
				DataList.SortColumn = null;
			}

			if (_groupByCheckBox.Checked)
			{
				DataList.GroupColumn = (DataListColumn)_groupByComboBox.SelectedItem;
			}
			else
			{
				DataList.GroupColumn = null;
			}
			DataList.EndUpdate();

			DataList.SaveState();
		}

		/// <summary>
		/// Builds a view state from the name text, the target's current sort order, sort and group
		/// columns, and the selected columns in order with their current widths, all marked
		/// visible. Columns are identified by DataMember.
		/// </summary>
		public DataList.UIState CreateUIState(string id)
		{
			DataList.UIState newState = new DataList.UIState();
			newState.Id = id;
			newState.Name = _nameTextBox.Text;
			newState.SortOrder = _list.SortOrder;
			newState.SortColumnDataMember = _list.SortColumn != null ? _list.SortColumn.DataMember : null;
			newState.GroupColumnDataMember = _list.GroupColumn != null ? _list.GroupColumn.DataMember : null;
			
			foreach (DataListColumn col in _selectedColumns)
			{
				newState.Columns.Add( new DataList.UIState.ColumnState( col.DataMember, col.Width, true ) );
			}

			return newState;
		}

		private void UpdateButtons()
		{
			_addButton.Enabled = _availableColumnsList.SelectedRows.Count > 0;
			_removeButton.Enabled = _selectedColumnsList.SelectedRows.Count > 0;
			// Up needs exactly one selected row that is not first; down needs exactly one that is
			// not last.
			_upButton.Enabled = (_selectedColumnsList.SelectedRows.Count == 1) && (_selectedColumnsList.SelectedRows[0].ViewIndex > 0);
			_downButton.Enabled = (_selectedColumnsList.SelectedRows.Count == 1) && (_selectedColumnsList.SelectedRows[0].ViewIndex < _selectedColumns.Count - 1);
			_sortByComboBox.Enabled = _sortByCheckBox.Checked;
			// Grouping cannot be switched on when no column is groupable.
			_groupByCheckBox.Enabled = _groupByComboBox.Items.Count > 0;
			_groupByComboBox.Enabled = _groupByCheckBox.Enabled && _groupByCheckBox.Checked;
		}

		/// <summary>
		/// Widens the box and its drop-down to the widest item text, plus the scroll bar width when
		/// there are more items than MaxDropDownItems, and never below the current DropDownWidth.
		/// Example: DropDownWidth 120, widest text 150, 12 items over a maximum of 8, scroll bar 17
		/// gives 167.
		/// </summary>
		private void AdjustComboBoxWidth(ComboBox comboBox)
		{
			int maxWidth = comboBox.DropDownWidth;

			var g = comboBox.CreateGraphics();
			var font = comboBox.Font;

			int vertScrollBarWidth =
				comboBox.Items.Count > comboBox.MaxDropDownItems
				? SystemInformation.VerticalScrollBarWidth : 0;

			var itemsTexts =
				 from item in comboBox.Items.Cast<object>()
				 select item.ToString();


			maxWidth = (
					from s in itemsTexts
					select (int)g.MeasureString(s, font).Width + vertScrollBarWidth
					).Concat(new int[] { maxWidth }).Max();
				
			comboBox.Width = maxWidth;
			comboBox.DropDownWidth = maxWidth;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.MultiTerm.Desktop.Common.DataListColumnChooser));
			Garletor.MultiTerm.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.MultiTerm.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			Garletor.MultiTerm.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer2 = new Garletor.MultiTerm.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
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
			this._selectedColumnsList = new Garletor.MultiTerm.Desktop.Common.DataList();
			this._availableColumnsList = new Garletor.MultiTerm.Desktop.Common.DataList();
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
			this._selectedColumnsList.EditAction = Garletor.MultiTerm.Desktop.Common.EditAction.DoubleClick;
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
			this._availableColumnsList.EditAction = Garletor.MultiTerm.Desktop.Common.EditAction.DoubleClick;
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
			// $this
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
		/// Added columns are appended to the end of the selected order.
		/// </summary>
		private void _addButton_Click(object sender, EventArgs e)
		{
			foreach (DataListRow row in _availableColumnsList.SelectedRows)
			{
				_availableColumns.Remove( row.DataObject.Obj );
				_selectedColumns.Add( row.DataObject.Obj );
			}

			UpdateAvailableColumnsList();
			UpdateSelectedColumnsList(0);
		}

		private void _removeButton_Click(object sender, EventArgs e)
		{
			foreach (DataListRow row in _selectedColumnsList.SelectedRows)
			{
				_selectedColumns.Remove( row.DataObject.Obj );
				_availableColumns.Add( row.DataObject.Obj );
			}

			UpdateAvailableColumnsList();
			UpdateSelectedColumnsList(0);
		}

		/// <summary>
		/// The button is only enabled when the selected column is not first, so index - 1 is at
		/// least 0.
		/// </summary>
		private void _upButton_Click(object sender, EventArgs e)
		{
			DataListColumn column = (DataListColumn)_selectedColumnsList.GetSelectedObject();
			int index = _selectedColumns.IndexOf( column );
			_selectedColumns.RemoveAt( index );
			_selectedColumns.Insert( index - 1, column );
			UpdateSelectedColumnsList(-1);
		}

		private void _downButton_Click(object sender, EventArgs e)
		{
			DataListColumn column = (DataListColumn)_selectedColumnsList.GetSelectedObject();
			int index = _selectedColumns.IndexOf( column );
			_selectedColumns.RemoveAt( index );
			_selectedColumns.Insert( index + 1, column );
			UpdateSelectedColumnsList(+1);
		}

		private void _selectedColumnsList_Load(object sender, EventArgs e)
		{
		
		}

		private void _selectedColumnsList_SelectedRowsChanged(Garletor.MultiTerm.Desktop.Common.DataList sender)
		{
			UpdateButtons();
		}

		private void _availableColumnsList_SelectedRowsChanged(Garletor.MultiTerm.Desktop.Common.DataList sender)
		{
			UpdateButtons();
		}

		private void _sortByCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void _groupByCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}
	}
}
