// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridBase, UltraGrid and UltraCombo. Binding
// a data source builds the bands from the list's item properties (list-valued properties become child
// bands), merged with the bands the designer gave, raises InitializeLayout, makes a row per list item
// raising InitializeRow, and follows the list's change notices. Rows, cells, activation and selection
// raise the grid's events as callers change them; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract class UltraGridBase : UltraControlBase
	{
		internal const int RowHeight = 20;
		private object _dataSource;
		private string _dataMember;
		private IList _boundList;
		private UltraGridRow _activeRow;
		private bool _initializing;

		protected UltraGridBase()
		{
			DisplayLayout = new UltraGridLayout(this);
			Rows = new RowsCollection(this, null, null);
			Selected = new Selected(this);
			ActiveRowScrollRegion = new RowScrollRegion(this);
		}

		public UltraGridLayout DisplayLayout { get; }

		public RowsCollection Rows { get; }

		public Selected Selected { get; }

		public RowScrollRegion ActiveRowScrollRegion { get; }

		public ColScrollRegion ActiveColScrollRegion { get; } = new ColScrollRegion();

		public ImageList ImageList { get; set; }

		public object DataSource
		{
			get { return _dataSource; }
			set { SetDataBinding(value, _dataMember); }
		}

		public string DataMember
		{
			get { return _dataMember; }
			set { SetDataBinding(_dataSource, value); }
		}

		public UltraGridRow ActiveRow
		{
			get { return _activeRow; }
			set
			{
				if (_activeRow == value)
					return;
				if (_activeRow != null)
				{
					var deactivate = new CancelEventArgs();
					BeforeRowDeactivate?.Invoke(this, deactivate);
					if (deactivate.Cancel)
						return;
				}
				_activeRow = value;
				if (value != null)
					AfterRowActivate?.Invoke(this, EventArgs.Empty);
			}
		}

		public UltraGridCell ActiveCell { get; set; }

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event InitializeTemplateAddRowEventHandler InitializeTemplateAddRow;
		public event CellEventHandler AfterCellUpdate;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event EventHandler AfterRowActivate;
		public event CancelEventHandler BeforeRowDeactivate;

		public void SetDataBinding(object dataSource, string dataMember) => SetDataBinding(dataSource, dataMember, false, false);

		public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns) => SetDataBinding(dataSource, dataMember, hideNewColumns, false);

		/// <summary>
		/// In this stub, hideNewBands is ignored and every new child band stays shown, unlike
		/// Infragistics, which hides bands the layout did not already have when it is true.
		/// </summary>
		public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns, bool hideNewBands)
		{
			_dataSource = dataSource;
			_dataMember = dataMember;
			if (!_initializing)
				Bind(hideNewColumns);
		}

		/// <summary>Binds again to the data source: layout and rows are rebuilt.</summary>
		public void DataBind() => Bind(false);

		public override void BeginInit() => _initializing = true;

		public override void EndInit()
		{
			_initializing = false;
			if (_dataSource != null)
				Bind(false);
		}

		private void Bind(bool hideNewColumns)
		{
			if (_boundList is IBindingList oldList)
				oldList.ListChanged -= BoundList_ListChanged;
			_boundList = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, _dataMember) as IList;
			if (_boundList is IBindingList newList)
				newList.ListChanged += BoundList_ListChanged;

			BuildBands(hideNewColumns || DisplayLayout.NewColumnLoadStyle == NewColumnLoadStyle.Hide);
			InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
			ReloadRows();
		}

		/// <summary>Band 0 describes the list's items; each list-valued property a band below its band.</summary>
		private void BuildBands(bool hideNewColumns)
		{
			var designed = DisplayLayout.Bands.Cast<UltraGridBand>().ToList();
			var bands = new List<UltraGridBand>();
			if (_boundList != null)
			{
				var root = designed.Count > 0 ? designed[0] : new UltraGridBand(ListBindingHelper.GetListName(_boundList, null), -1);
				root.ListProperty = null;
				bands.Add(root);
				AddBandColumns(root, ListBindingHelper.GetListItemProperties(_boundList), designed, bands, hideNewColumns, new PropertyDescriptor[0]);
			}
			else if (designed.Count > 0)
			{
				bands.AddRange(designed);
			}
			DisplayLayout.Bands.ReplaceAll(bands);
			Rows.Band = bands.Count > 0 ? bands[0] : null;
		}

		private void AddBandColumns(UltraGridBand band, PropertyDescriptorCollection properties, List<UltraGridBand> designed, List<UltraGridBand> bands,
			bool hideNewColumns, PropertyDescriptor[] accessors)
		{
			foreach (var column in band.Columns)
				column.Property = null;
			foreach (PropertyDescriptor property in properties)
			{
				if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[]) && property.PropertyType != typeof(string))
				{
					var index = bands.Count;
					var child = index < designed.Count ? designed[index] : new UltraGridBand(property.Name, bands.IndexOf(band));
					child.ListProperty = property;
					bands.Add(child);
					var childAccessors = accessors.Concat(new[] { property }).ToArray();
					AddBandColumns(child, ListBindingHelper.GetListItemProperties(_boundList, childAccessors), designed, bands, hideNewColumns, childAccessors);
					continue;
				}
				if (band.Columns.Exists(property.Name))
				{
					band.Columns[property.Name].Property = property;
				}
				else
				{
					var column = new UltraGridColumn(property.Name) { Property = property, Hidden = hideNewColumns };
					column.Header.VisiblePosition = band.Columns.Count;
					band.Columns.AddColumn(column);
				}
			}
		}

		private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
			{
				// The list's items are described anew: the bands keep their columns and gain the new ones.
				BuildBands(DisplayLayout.NewColumnLoadStyle == NewColumnLoadStyle.Hide);
				ReloadRows();
				return;
			}
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
			{
				var row = Rows.GetRowWithListIndex(e.NewIndex);
				if (row != null)
				{
					OnInitializeRow(row, true);
					return;
				}
			}
			ReloadRows();
		}

		private void ReloadRows()
		{
			LoadRows(Rows, _boundList);
			if (_activeRow != null && !Rows.Contains(_activeRow))
				_activeRow = null;
			Selected.Rows.RemoveWhere(row => !Rows.Contains(row));
			var band = Rows.Band;
			if (band != null && (band.Override.AllowAddNew == AllowAddNew.TemplateOnBottom || DisplayLayout.Override.AllowAddNew == AllowAddNew.TemplateOnBottom
				|| band.Override.AllowAddNew == AllowAddNew.FixedAddRowOnTop || DisplayLayout.Override.AllowAddNew == AllowAddNew.FixedAddRowOnTop))
			{
				Rows.TemplateAddRow = new UltraGridRow(band, Rows, null, -1) { IsTemplateAddRow = true };
				InitializeTemplateAddRow?.Invoke(this, new InitializeTemplateAddRowEventArgs(Rows.TemplateAddRow));
			}
		}

		/// <summary>Makes a row per list item, keeping the rows of items still in the list.</summary>
		internal void LoadRows(RowsCollection rows, IList list)
		{
			var previous = rows.Items.Where(row => row.ListObject != null).GroupBy(row => row.ListObject).ToDictionary(group => group.Key, group => group.First());
			var loaded = new List<UltraGridRow>();
			var created = new List<UltraGridRow>();
			if (list != null && rows.Band != null)
			{
				for (var i = 0; i < list.Count; i++)
				{
					var item = list[i];
					if (item != null && previous.TryGetValue(item, out var row))
					{
						row.ListIndex = i;
					}
					else
					{
						row = new UltraGridRow(rows.Band, rows, item, i);
						created.Add(row);
					}
					loaded.Add(row);
				}
			}
			rows.SetRows(loaded);
			foreach (var row in created)
				OnInitializeRow(row, false);
		}

		internal void SortRows(UltraGridBand band)
		{
			if (Rows.Band == band)
				Rows.Sort();
		}

		internal void OnInitializeRow(UltraGridRow row, bool reInitialize) => InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize));

		internal void OnAfterCellUpdate(UltraGridCell cell) => AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));

		internal void OnAfterSelectChange(Type type) => AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(type));
	}

	internal static class RowsCollectionExtensions
	{
		public static bool Contains(this RowsCollection rows, UltraGridRow row) => rows.IndexOf(row) >= 0;
	}

	public class UltraGrid : UltraGridBase
	{
		public GridKeyActionMappings KeyActionMappings { get; } = new GridKeyActionMappings();

		public event CellEventHandler CellChange;
		public event CellEventHandler CellListSelect;
		public event ClickCellEventHandler ClickCell;
		public event DoubleClickCellEventHandler DoubleClickCell;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event AfterColPosChangedEventHandler AfterColPosChanged;
		public event ColScrollRegionEventHandler AfterColRegionScroll;
		public event ColScrollRegionEventHandler AfterColRegionSize;
		public event RowScrollRegionEventHandler AfterRowRegionScroll;
		public event RowScrollRegionEventHandler AfterRowRegionSize;
		public event RowEventHandler AfterRowResize;
		public event RowEventHandler AfterRowExpanded;
		public event RowEventHandler AfterRowCollapsed;

		/// <summary>Ends editing; the stand-in commits values as they are set, so nothing is pending.</summary>
		public bool PerformAction(UltraGridAction action)
		{
			// Of all the actions, only DeactivateActiveCell changes anything here, by clearing
			// ActiveCell; every other action does nothing and still returns true, unlike
			// Infragistics, which performs the action asked for.
			if (action == UltraGridAction.DeactivateActiveCell || action == UltraGridAction.ExitEditMode)
				ActiveCell = action == UltraGridAction.DeactivateActiveCell ? null : ActiveCell;
			return true;
		}

		/// <summary>The row under a point of the grid: one row height per row below the headers.</summary>
		private UltraGridRow RowAt(int y)
		{
			var index = y / RowHeight - 1;
			return index >= 0 && index < Rows.Count ? Rows[index] : null;
		}

		private UltraGridCell CellAt(System.Drawing.Point point)
		{
			var row = RowAt(point.Y);
			if (row == null)
				return null;
			var left = 0;
			foreach (var column in row.Band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition))
			{
				if (point.X >= left && point.X < left + column.Width)
					return row.Cells[column];
				left += column.Width;
			}
			return null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			var cell = CellAt(e.Location);
			if (cell == null)
				return;
			ActiveRow = cell.Row;
			ActiveCell = cell;
			if (DisplayLayout.Override.SelectTypeRow != SelectType.None)
				cell.Row.Selected = true;
			ClickCell?.Invoke(this, new ClickCellEventArgs(cell));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			var cell = CellAt(e.Location);
			if (cell == null)
				return;
			DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(cell));
			DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(cell.Row));
		}
	}

	public class GridKeyActionMapping
	{
		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			KeyCode = keyCode;
			ActionCode = actionCode;
			StateDisallowed = stateDisallowed;
			StateRequired = stateRequired;
			SpecialKeysDisallowed = specialKeysDisallowed;
			SpecialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get; set; }

		public UltraGridAction ActionCode { get; set; }

		public UltraGridState StateDisallowed { get; set; }

		public UltraGridState StateRequired { get; set; }

		public SpecialKeys SpecialKeysDisallowed { get; set; }

		public SpecialKeys SpecialKeysRequired { get; set; }
	}

	/// <summary>The keys the grid maps to actions; Tab and Shift+Tab move between cells to begin with.
	/// Enumerating goes over the mappings as they were when it began, so mappings may be added meanwhile.</summary>
	public class GridKeyActionMappings : IEnumerable
	{
		/// <summary>
		/// This stub starts with only the two Tab mappings, unlike Infragistics, whose grid starts
		/// with many more default mappings, such as arrow-key and page navigation.
		/// </summary>
		private readonly List<GridKeyActionMapping> _mappings = new List<GridKeyActionMapping>
		{
			new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextCellByTab, UltraGridState.None, UltraGridState.Cell, SpecialKeys.All, SpecialKeys.None),
			new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevCellByTab, UltraGridState.None, UltraGridState.Cell, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift),
		};

		public int Count => _mappings.Count;

		public GridKeyActionMapping this[int index] => _mappings[index];

		public int Add(GridKeyActionMapping mapping)
		{
			_mappings.Add(mapping);
			return _mappings.Count - 1;
		}

		public void Remove(GridKeyActionMapping mapping) => _mappings.Remove(mapping);

		public IEnumerator GetEnumerator() => _mappings.ToArray().GetEnumerator();
	}

	public class UltraCombo : UltraGridBase
	{
		private UltraGridRow _selectedRow;

		public string DisplayMember { get; set; }

		public string ValueMember { get; set; }

		public UltraComboStyle DropDownStyle { get; set; }

		public EditAreaDisplayStyle EditAreaDisplayStyle { get; set; }

		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

		public CharacterCasing CharacterCasing { get; set; }

		/// <summary>The chosen row; choosing one shows its display member's value as the text.</summary>
		public UltraGridRow SelectedRow
		{
			get { return _selectedRow; }
			set
			{
				if (_selectedRow == value)
					return;
				_selectedRow = value;
				base.Text = value == null ? string.Empty : CellText(value, DisplayMember);
			}
		}

		public object Value
		{
			get { return _selectedRow == null ? null : CellValue(_selectedRow, ValueMember); }
			set { SelectedRow = Rows.FirstOrDefault(row => Equals(CellValue(row, ValueMember), value)); }
		}

		private static object CellValue(UltraGridRow row, string member) =>
			string.IsNullOrEmpty(member) || !row.Band.Columns.Exists(member) ? row.ListObject : row.Cells[member].Value;

		private static string CellText(UltraGridRow row, string member) => Convert.ToString(CellValue(row, member));
	}
}
