// ===========================================================================
//  DataListColumn.cs - Column classes.
// ===========================================================================

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



namespace Garletor.Platform.UI.DataListControl
{
	//---------------------------------------------------------------------------
	// DataListColumn (data)
	//---------------------------------------------------------------------------

	/// <summary>
	/// Encapsulates the data and some properties of a column of a <see cref="DataList"/>.
	/// </summary>
	public class DataListColumn
	{
		private int _width;
		private int _minWidth = 10;
		private bool _visible;
		private IDataListHeaderRenderer _headerRenderer;
		private IDataListCellRenderer _cellRenderer;
		private IDataListGroupRenderer _groupRenderer;
		private bool _editable;
		private IDataListCellEditor _cellEditor;
		private ISumCalculator _sumCalculator;
		private Type _dataType;
		private string _dataMember;
		private string _toolTipdataMember;
		private string _name;
		private IComparer<object> _comparer;
		private bool _groupable;
		private bool _summable;
		private bool _canJumpToRow = true;
		private DataList _list;
		private object _tag;
		private string _category;
		private bool _filterable = true;
		private DataList.RowFilterData _rowFilterData;
		private Control _customFilterControl;
		private Control _headerControl;
		private bool _alwaysShowToolTip;



		/// <summary>
		/// Creates a <see cref="DataListColumn"/>.
		/// </summary>
		public DataListColumn()
		{
			_name = "";
			_visible = true;
			// The default width of 100 is scaled for the current DPI; widths from other
			// constructors are not scaled.
			_width = DpiAwareUtil.AdjustWidthForCurrentDpi(100);
			_headerRenderer = new DataList.DefaultHeaderRenderer();
			_cellRenderer = new DataList.DefaultCellRenderer();
			_sumCalculator = new DefaultSumCalculator();
			_comparer = new DefaultComparer();
			_rowFilterData = new DataList.RowFilterData(this);
			_groupRenderer = new DataList.DefaultGroupRenderer();
		}

		/// <summary>
		/// Creates a <see cref="DataListColumn"/>.
		/// </summary>
		/// <param name="title">Title of the column.</param>
		/// <param name="datamember">Mapped table column name.</param>
		/// <param name="minwidth">Minimum width for the column.</param>
		/// <param name="width">Width for the column.</param>
		/// <param name="editable">Flag the column as editable.</param>
		public DataListColumn(string title, string datamember, int minwidth, int width, bool editable)
		{
			_name = title;
			_visible = true;
			_width = width;
			_headerRenderer = new DataList.DefaultHeaderRenderer();
			_cellRenderer = new DataList.DefaultCellRenderer();
			_sumCalculator = new DefaultSumCalculator();
			_comparer = new DefaultComparer();
			_rowFilterData = new DataList.RowFilterData(this);
			_groupRenderer = new DataList.DefaultGroupRenderer();

			_dataMember = datamember;
			_minWidth = minwidth;
			this.Editable = editable;
		}


		/// <summary>
		/// Creates a <see cref="DataListColumn"/>.
		/// </summary>
		/// <param name="title">Title of the column.</param>
		/// <param name="datamember">Mapped table column name.</param>
		/// <param name="minwidth">Minimum width for the column.</param>
		/// <param name="width">Width for the column.</param>
		/// <param name="editable">Flag the column as editable.</param>
		/// <param name="renderer">IDataListCellRenderer object.</param>
		public DataListColumn(string title, string datamember, int minwidth, int width, bool editable, IDataListCellRenderer renderer)
		{
			_name = title;
			_visible = true;
			_width = width;
			_headerRenderer = new DataList.DefaultHeaderRenderer();
			// The renderer is stored as given; a null renderer is not replaced by the default one.
			_cellRenderer = renderer;
			_sumCalculator = new DefaultSumCalculator();
			_comparer = new DefaultComparer();
			_rowFilterData = new DataList.RowFilterData(this);
			_groupRenderer = new DataList.DefaultGroupRenderer();
			_dataMember = datamember;
			_minWidth = minwidth;
			this.Editable = editable;
		}


		/// <summary>
		/// Gets/sets the title of the column.
		/// </summary>
		public string Name
		{
			set 
			{ 
				this._name = value;

				// The header menu shows column names, so it is rebuilt on rename once the column
				// belongs to a list.
				if (this.List != null)
					this.List.Header.RefreshMenu();
			}
			get { return _name; }
		}

		/// <summary>
		/// Gets/sets the data type of the current column.
		/// </summary>
		public Type DataType
		{
			set { _dataType = value; }
			get { return _dataType; }
		}

		/// <summary>
		/// Gets/sets the width of the column.
		/// </summary>
		public int Width
		{
			set 
			{ 
				_width = value;

				if (this._list != null)
				{
					// With a stretched last column, all widths are recalculated; the
					// IsUpdatingLastColumn check stops that from recursing when the list sets the
					// last width itself.
					if (this._list.StretchLastColumn && !this._list.IsUpdatingLastColumn)
						this._list.UpdateColumnWidths();
					else
						this._list.CallOnColumnsChanged();
				}
			}
			get
			{
				return _width;
			}
		}

		/// <summary>
		/// Gets/sets the minimum width for the column.
		/// </summary>
		public int MinWidth
		{
			set { _minWidth = value; }
			get { return _minWidth; }
		}

		/// <summary>
		/// Gets/sets the visible flag of the column.
		/// </summary>
		public bool Visible
		{
			set 
			{ 
				_visible = value;

				// A custom header control is hidden and shown along with the column.
				if (this.HeaderControl != null)
					this.HeaderControl.Visible = _visible;

				if (List != null)
					this.List.CallOnColumnsChanged();
			}
			get { return _visible; }
		}

		/// <summary>
		/// Gets/sets the Tag property for the column.
		/// </summary>
		public object Tag
		{
			set { _tag = value; }
			get { return _tag; }
		}

		/// <summary>
		/// Gets/sets a user defined category of the column.
		/// </summary>
		public string Category
		{
			set { _category = value; }
			get { return _category; }
		}


		public bool AlwaysShowToolTip
		{
			get { return _alwaysShowToolTip; }
			set { _alwaysShowToolTip = value; }
		}

		/// <summary>
		/// Gets/sets an IColumnHeaderRenderer object for this column.
		/// </summary>
		public IDataListHeaderRenderer HeaderRenderer
		{
			set { _headerRenderer = value; }
			get { return _headerRenderer; }
		}

		/// <summary>
		/// Gets/sets an IColumnHeaderControl object for this column.
		/// </summary>
		public Control HeaderControl
		{
			get { return _headerControl; }
			set { _headerControl = value; }
		}
		

		/// <summary>
		/// Gets the IColumnCellRenderer object of this column.
		/// </summary>
		public DataList.DefaultCellRenderer DefaultCellRenderer
		{
			get { return _cellRenderer as DataList.DefaultCellRenderer; }
		}

		/// <summary>
		/// Gets the default group renderer of this column.
		/// </summary>
		public DataList.DefaultGroupRenderer DefaultGroupRenderer
		{
			get { return _groupRenderer as DataList.DefaultGroupRenderer; }
		}

		/// <summary>
		/// Gets a custom IColumnCellRenderer object for this column.
		/// </summary>
		public IDataListCellRenderer CellRenderer
		{
			get { return _cellRenderer; }
			set { _cellRenderer = value; }
		}

		/// <summary>
		/// Gets the IColumnCellRenderer object of this column.
		/// </summary>
		public DataList.DefaultCellEditor DefaultCellEditor
		{
			get { return _cellEditor as DataList.DefaultCellEditor; }
		}

		/// <summary>
		/// Gets a custom IColumnCellEditor object for this column.
		/// </summary>
		public IDataListCellEditor CellEditor
		{
			get { return _cellEditor; }
			set { _cellEditor = value; }
		}


		public IDataListGroupRenderer GroupRenderer
		{
			get { return _groupRenderer; }
			set { this._groupRenderer = value; }
		}


		public DataList.RowFilterData RowFilterData
		{
			get { return _rowFilterData; }
			set { _rowFilterData = value; }
		}


		public Control CustomFilterControl
		{
			get { return _customFilterControl; }
			set { _customFilterControl = value; }
		}


		public bool Filterable
		{
			set { _filterable = value; }
			get { return _filterable; }
		}


		/// <summary>
		/// Gets/sets the editable flag for the column.
		/// </summary>
		public bool Editable
		{
			set 
			{ 
				_editable = value;

				// An editor is created only when none is set, so a custom editor survives toggling
				// Editable; turning editing off keeps it.
				if (_editable && _cellEditor == null)
					_cellEditor = new DataList.DefaultCellEditor();
			}

			get { return _editable; }
		}

		/// <summary>
		/// Gets/smes whether the column can be used for grouping the rows.
		/// </summary>
		public bool Groupable
		{
			get { return _groupable; }
			set { _groupable = value; }
		}


		/// <summary>
		/// Gets/sets whether the column's values can be summed up for the user.
		/// </summary>
		public bool Summable
		{
			set { _summable = value; }
			get { return _summable; }
		}

		/// <summary>
		/// Gets/sets a flag determining whether it is possible to move to a row by typing
		/// its value in the column's cell. <b>Default value is true</b>.
		/// </summary>
		public bool CanJumpToRow
		{
			set { _canJumpToRow = value; }
			get { return _canJumpToRow; }
		}

		/// <summary>
		/// Gest/sets the mapped data table's column name. If the value is known at the time
		/// of the cration of the column, the constructor <see cref="DataListColumn( string, string, int, int, bool )"/>
		/// can be used to create the object.
		/// </summary>
		public string DataMember
		{
			set { _dataMember = value; }
			get { return _dataMember; }
		}

		public string ToolTipDataMember
		{
			set { _toolTipdataMember = value; }
			get { return _toolTipdataMember; }
		}

		
		/// <summary>
		/// Gets/sets the value of the IDataGridColumnComparer object of the column.
		/// </summary>
		public IComparer<object> Comparer
		{
			set { _comparer = value; }
			get { return _comparer; }
		}


		/// <summary>
		/// Gets/sets the IColumnSumCalculator object of this column.
		/// </summary>
		public ISumCalculator SumCalculator
		{
			get { return _sumCalculator; }
			set { _sumCalculator = value; }
		}

		public string TotalSum
		{
			get
			{
				return this._sumCalculator.CalculateSum(this, false);
			}
		}

		public string SelectedSum
		{
			get
			{
				return this._sumCalculator.CalculateSum(this, true);
			}
		}


		/// <summary>
		/// Gets/sets the DataList object the column is attached to.
		/// </summary>
		internal DataList List
		{
			get { return this._list; }
			set { this._list = value; }
		}

		#region Public methods

		/// <summary>
		/// Sets the column width to the optimal for its contents.
		/// </summary>
		public void UpdateWidth()
		{
			// This needs a list; List is used before the null check below.
			using (Graphics g = this.List.CreateGraphics())
			{
				// The width follows the header text only, never below MinWidth; setting Width
				// already notifies the list, so the call below notifies again.
				this.Width = Math.Max( this.HeaderRenderer.GetPreferredHeaderWidth( this.List, g, this, this.Name ),	MinWidth );
			}

			if (List != null)
				this.List.CallOnColumnsChanged();
		}


		/// <summary>
		/// Adjust the width of the column so all contents fit.
		/// </summary>
		public void SizeToFit()
		{
			int newWidth = MinWidth;
			int h;

			// Only visible rows are measured, so hidden rows do not widen the column.
			using (Graphics g = _list.Body.CreateGraphics())
			{
				foreach (DataListRow row in _list.Rows)
				{
					if (row.Visible)
					{
						// The expandable column adds one indent per tree level, including level 0,
						// for the expander.
						if (this == _list.ExpandableColumn)
							h = (row.Depth + 1) * DataList.Indent;
						else
							h = 0;

						newWidth = Math.Max(h + CellRenderer.GetPreferredCellSize(_list, row, this, g, row.DataObject[DataMember]).Width, newWidth);
					}
				}

				// A column with a custom header control is sized only from its cells.
				if (HeaderControl == null)
					newWidth = Math.Max( HeaderRenderer.GetPreferredHeaderWidth(_list, g, this, Name), newWidth );

			}

			// Width is only changed for a positive result, so a MinWidth of 0 with no content
			// leaves it unchanged.
			if (newWidth > 0)
			{
				Width = newWidth;

				if (List != null)
					List.CallOnColumnsChanged();
			}
		}


		public override String ToString()
		{
			return this.Name;
		}
		#endregion


		//---------------------------------------------------------------------------
		#region Inner classes

		//---------------------------------------------------------------------------
		/// <summary>
		/// Defines an interface for classes capabel of calculating and
		/// formatting the sum of the values in a column.
		/// </summary>
		public interface ISumCalculator
		{
			/// <summary>
			/// Calculates the sum of the column's values and returns it formatted.
			/// </summary>
			String CalculateSum(DataListColumn summableColumn, bool onlySelected);
		}

		public class DefaultSumCalculator : ISumCalculator
		{
			string _sumFormat;

			public string SumFormat
			{
				get { return _sumFormat; }
				set { _sumFormat = value; }
			}

			string _partialSumFormat;

			public string PartialSumFormat
			{
				get { return _partialSumFormat; }
				set { _partialSumFormat = value; }
			}


			public virtual string FormatNumber( object number )
			{
				return number.ToString();
			}


			public virtual string CalculateSum( DataListColumn summableColumn, bool onlySelected )
			{
				double result = 0;

				object rows;

				if (onlySelected)
					rows = summableColumn.List.SelectedRows;
				else 
					rows = summableColumn.List.Rows;

				bool containsPartial = false;
				foreach (DataListRow row in (System.Collections.IEnumerable) rows)
				{
					Object value = row.DataObject[ summableColumn.DataMember ];

					// Null, DBNull and -1 count as unknown values: they add nothing and mark the
					// sum as partial. Convert.ToInt32 runs on every value, so it must be
					// convertible, and a fractional value is rounded first, so 1.4 also counts as
					// unknown.
					if (value == null || value == System.DBNull.Value || Convert.ToInt32(value) == -1)
						containsPartial = true;
					else
						result += Convert.ToDouble( value ); 
				}
				
				string format;
				// A partial sum is marked with an asterisk, e.g. "Count: 12*"; a custom format
				// must hold a {0} placeholder.
				if ( containsPartial )
					format = (this.PartialSumFormat == null ? (summableColumn.Name + ": {0}*") : this.PartialSumFormat);
				else 
					format = (this.SumFormat == null ? (summableColumn.Name + ": {0}") : this.SumFormat);

				// Whole results are formatted as int, so 12.0 shows as "12"; a whole sum outside
				// the int range does not come through the cast correctly.
				return String.Format( format, result == (int)result ? this.FormatNumber((int) result) : this.FormatNumber(result) );
			}
		}
	
		//---------------------------------------------------------------------------
		/// <summary>
		/// Provides a default implementation of the IColumnComparer interface.
		/// Values which implement the <see cref="IComparable"/> interface are compared using their
		/// <see cref="IComparable.CompareTo"/> method. If one of the values is DBNull, it is less.
		/// In any other case the two values are considered to be equal.
		/// </summary>
		/// <seealso cref="DataListColumn.Comparer"/>
		public class DefaultComparer : IComparer<Object>, System.Collections.IComparer
		{
			/// <summary>
			/// Compares the value of two objects.
			/// </summary>
			/// <param name="x">Object to compare.</param>
			/// <param name="y">Object to compare.</param>
			/// <returns>Returns less than zero if x is less than y, zero if x is equal to y and greater than zero if x is greater than zero.</returns>
			public int Compare(object x, object y)
			{
				IComparable xComparable = x as IComparable,
					yComparable = y as IComparable;

				// Two comparables are compared with x.CompareTo(y), which can throw when their
				// types differ. DBNull sorts before any other value, and two other values that are
				// not comparable count as equal.
				if ( xComparable != null && yComparable != null )
					return xComparable.CompareTo(yComparable);
				else if ( x == System.DBNull.Value && y != System.DBNull.Value )
					return -1;
				else if ( x != System.DBNull.Value && y == System.DBNull.Value )
					return 1;
			
				return 0;
			}
		}
		#endregion

	}
}
