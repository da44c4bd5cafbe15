// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid rows and cells: UltraGridRow, RowsCollection,
// UltraGridCell, CellsCollection, the child bands of a row and the selection. Bound cells read and write
// the row's list object through the column's property; unbound cells keep their own value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private CellsCollection _cells;
		private ChildBandsCollection _childBands;

		internal UltraGridRow(UltraGridBand band, RowsCollection parentCollection, object listObject, int listIndex)
		{
			Band = band;
			ParentCollection = parentCollection;
			ListObject = listObject;
			ListIndex = listIndex;
		}

		public UltraGridBand Band { get; }

		internal RowsCollection ParentCollection { get; }

		public UltraGridBase Grid => ParentCollection.Grid;

		public object ListObject { get; internal set; }

		public int ListIndex { get; internal set; }

		public int Index => ParentCollection.IndexOf(this);

		/// <summary>
		/// In this stub this equals Index even when the row or rows before it are hidden;
		/// Infragistics counts only the rows that are shown.
		/// </summary>
		public int VisibleIndex => Index;

		public UltraGridRow ParentRow => ParentCollection.ParentRow;

		public CellsCollection Cells => _cells ?? (_cells = new CellsCollection(this));

		public object Tag { get; set; }

		public string ToolTipText { get; set; }

		public Activation Activation { get; set; }

		private AppearanceBase _appearance;

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		public bool Hidden { get; set; }

		public bool Visible => !Hidden;

		public bool Expanded { get; set; }

		public bool IsTemplateAddRow { get; internal set; }

		public bool Selected
		{
			get { return Grid.Selected.Rows.Contains(this); }
			set
			{
				if (value == Selected)
					return;
				if (value)
					Grid.Selected.Rows.Add(this);
				else
					Grid.Selected.Rows.Remove(this);
			}
		}

		/// <summary>The rows of this row's child bands.</summary>
		public ChildBandsCollection ChildBands => _childBands ?? (_childBands = new ChildBandsCollection(this));

		public bool HasChild() => ChildBands.Cast<UltraGridChildBand>().Any(child => child.Rows.Count > 0);

		public bool HasParent() => ParentRow != null;

		public void Refresh() => Refresh(RefreshRow.RefreshDisplay);

		public void Refresh(RefreshRow action)
		{
			// RefreshDisplay does nothing in this stub, where Infragistics repaints the row, and
			// ReloadData is handled the same way as FireInitializeRow.
			if (action == RefreshRow.FireInitializeRow || action == RefreshRow.ReloadData)
				Grid.OnInitializeRow(this, true);
		}

		/// <summary>
		/// The body is empty in this stub; in Infragistics the row's height is resized to fit its
		/// cells' content.
		/// </summary>
		public void PerformAutoSize()
		{
		}

		/// <summary>Makes this the active row.</summary>
		public bool Activate()
		{
			Grid.ActiveRow = this;
			return Grid.ActiveRow == this;
		}

		/// <summary>Where the row is shown: one row height per row below the column headers.</summary>
		public UIElement GetUIElement()
		{
			var element = new RowUIElement(Grid.DisplayLayout.UIElement, this);
			element.Rect = new Rectangle(0, UltraGridBase.RowHeight * (Index + 1), Grid.Width, UltraGridBase.RowHeight);
			return element;
		}
	}

	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		private readonly List<UltraGridRow> _rows = new List<UltraGridRow>();

		internal RowsCollection(UltraGridBase grid, UltraGridBand band, UltraGridRow parentRow)
		{
			Grid = grid;
			Band = band;
			ParentRow = parentRow;
		}

		public UltraGridBase Grid { get; }

		public UltraGridBand Band { get; internal set; }

		public UltraGridRow ParentRow { get; }

		public int Count => _rows.Count;

		public UltraGridRow this[int index] => _rows[index];

		/// <summary>The row through which new rows are added; there is one when the band allows adding.</summary>
		public UltraGridRow TemplateAddRow { get; internal set; }

		public int IndexOf(UltraGridRow row) => _rows.IndexOf(row);

		/// <summary>
		/// In this stub the visible index is simply the position in the list, so hidden rows are
		/// counted, unlike Infragistics.
		/// </summary>
		public UltraGridRow GetRowAtVisibleIndex(int visibleIndex) =>
			visibleIndex >= 0 && visibleIndex < _rows.Count ? _rows[visibleIndex] : null;

		public UltraGridRow GetRowWithListIndex(int listIndex) => _rows.FirstOrDefault(row => row.ListIndex == listIndex);

		public void ExpandAll(bool recursive)
		{
			foreach (var row in _rows)
			{
				row.Expanded = true;
				if (recursive)
				{
					foreach (UltraGridChildBand child in row.ChildBands)
						child.Rows.ExpandAll(true);
				}
			}
		}

		internal void SetRows(IEnumerable<UltraGridRow> rows)
		{
			_rows.Clear();
			_rows.AddRange(rows);
			Sort();
		}

		/// <summary>Orders the rows by the band's sorted columns; rows that compare equal keep their order.</summary>
		internal void Sort()
		{
			if (Band == null || Band.SortedColumns.Count == 0)
				return;
			var sorted = _rows.Select((row, index) => new { row, index }).ToList();
			sorted.Sort((a, b) =>
			{
				var result = Band.SortedColumns.Compare(a.row, b.row);
				return result != 0 ? result : a.index.CompareTo(b.index);
			});
			_rows.Clear();
			_rows.AddRange(sorted.Select(item => item.row));
		}

		internal IEnumerable<UltraGridRow> Items => _rows;

		public IEnumerator<UltraGridRow> GetEnumerator() => _rows.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UltraGridChildBand
	{
		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
		{
			ParentRow = parentRow;
			Band = band;
			Rows = new RowsCollection(parentRow.Grid, band, parentRow);
		}

		public UltraGridRow ParentRow { get; }

		public UltraGridBand Band { get; }

		public RowsCollection Rows { get; }
	}

	public class ChildBandsCollection : IEnumerable
	{
		private readonly List<UltraGridChildBand> _childBands = new List<UltraGridChildBand>();

		internal ChildBandsCollection(UltraGridRow row)
		{
			if (row.Band.Layout == null)
				return;
			foreach (UltraGridBand band in row.Band.Layout.Bands)
			{
				if (band.ParentBand == row.Band && band.ListProperty != null)
					_childBands.Add(new UltraGridChildBand(row, band));
			}
			foreach (var child in _childBands)
				row.Grid.LoadRows(child.Rows, child.Band.ListProperty.GetValue(row.ListObject) as IList);
		}

		public int Count => _childBands.Count;

		public UltraGridChildBand this[int index] => _childBands[index];

		public IEnumerator GetEnumerator() => _childBands.GetEnumerator();
	}

	public class UltraGridCell
	{
		private object _unboundValue;
		private AppearanceBase _appearance;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
			_unboundValue = column.DefaultCellValue;
		}

		public UltraGridRow Row { get; }

		public UltraGridColumn Column { get; }

		public UltraGridBand Band => Row.Band;

		/// <summary>The value: the list object's property for a bound column, the cell's own value otherwise.</summary>
		public object Value
		{
			get
			{
				if (Column.Property != null && Row.ListObject != null)
					return Column.Property.GetValue(Row.ListObject);
				return _unboundValue;
			}
			set
			{
				if (Column.Property != null && Row.ListObject != null && !Column.Property.IsReadOnly)
					Column.Property.SetValue(Row.ListObject, value == DBNull.Value ? null : ConvertTo(value, Column.Property.PropertyType));
				else
					_unboundValue = value;
				Row.Grid.OnAfterCellUpdate(this);
			}
		}

		public string Text => Value == null || Value == DBNull.Value ? string.Empty : Convert.ToString(Value);

		public Activation Activation { get; set; }

		public bool Hidden { get; set; }

		public object Tag { get; set; }

		public string ToolTipText { get; set; }

		public CellDisplayStyle CellDisplayStyle { get; set; }

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		/// <summary>The editor the cell edits with: its current text is the cell's text.</summary>
		public EmbeddableEditorBase EditorResolved => Column.Editor is EditorWithText ? new CellTextEditor(this) : Column.Editor;

		public UIElement GetUIElement() => GetUIElement(null, null);

		/// <summary>Where the cell is shown: in its row, after the visible columns before it.</summary>
		public UIElement GetUIElement(RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion)
		{
			var rowElement = Row.GetUIElement();
			var left = Row.Band.Columns.Where(c => !c.Hidden && c.Header.VisiblePosition < Column.Header.VisiblePosition).Sum(c => c.Width);
			var element = new CellUIElement(rowElement, this);
			element.Rect = new Rectangle(left, rowElement.Rect.Top, Column.Width, rowElement.Rect.Height);
			return element;
		}

		private static object ConvertTo(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			var target = Nullable.GetUnderlyingType(type) ?? type;
			return target.IsEnum ? Enum.Parse(target, value.ToString()) : Convert.ChangeType(value, target);
		}

		private class CellTextEditor : EditorWithText
		{
			private readonly UltraGridCell _cell;

			public CellTextEditor(UltraGridCell cell)
			{
				_cell = cell;
			}

			public override string CurrentEditText => _cell.Text;
		}
	}

	public class CellsCollection : IEnumerable<UltraGridCell>
	{
		private readonly UltraGridRow _row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> _cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			_row = row;
		}

		public int Count => _row.Band.Columns.Count;

		public UltraGridCell this[int index] => this[_row.Band.Columns[index]];

		public UltraGridCell this[string key] => this[_row.Band.Columns[key]];

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				if (!_cells.TryGetValue(column, out var cell))
					_cells[column] = cell = new UltraGridCell(_row, column);
				return cell;
			}
		}

		public bool Exists(string key) => _row.Band.Columns.Exists(key);

		public IEnumerator<UltraGridCell> GetEnumerator() => _row.Band.Columns.Select(column => this[column]).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class SelectedRowsCollection : IEnumerable<UltraGridRow>
	{
		private readonly List<UltraGridRow> _rows = new List<UltraGridRow>();
		private readonly UltraGridBase _grid;

		internal SelectedRowsCollection(UltraGridBase grid)
		{
			_grid = grid;
		}

		public int Count => _rows.Count;

		public UltraGridRow this[int index] => _rows[index];

		public bool Contains(UltraGridRow row) => _rows.Contains(row);

		public void Add(UltraGridRow row)
		{
			if (_rows.Contains(row))
				return;
			if (_grid.DisplayLayout.Override.SelectTypeRow == SelectType.Single)
				_rows.Clear();
			_rows.Add(row);
			_grid.OnAfterSelectChange(typeof(UltraGridRow));
		}

		public void Remove(UltraGridRow row)
		{
			if (_rows.Remove(row))
				_grid.OnAfterSelectChange(typeof(UltraGridRow));
		}

		public void Clear()
		{
			if (_rows.Count == 0)
				return;
			_rows.Clear();
			_grid.OnAfterSelectChange(typeof(UltraGridRow));
		}

		internal void RemoveWhere(Predicate<UltraGridRow> match) => _rows.RemoveAll(match);

		public IEnumerator<UltraGridRow> GetEnumerator() => _rows.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Selected
	{
		internal Selected(UltraGridBase grid)
		{
			Rows = new SelectedRowsCollection(grid);
		}

		public SelectedRowsCollection Rows { get; }
	}

	public class RowScrollRegion
	{
		private readonly UltraGridBase _grid;

		internal RowScrollRegion(UltraGridBase grid)
		{
			_grid = grid;
		}

		public UltraGridRow FirstRow { get; set; }

		public void ScrollRowIntoView(UltraGridRow row) => FirstRow = row;
	}

	public class ColScrollRegion
	{
		public int Position { get; set; }
	}
}
