using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// Summary description for DataList.
	/// </summary>
	public partial class DataList : UserControl
	{
		#region Public Properties

		/// <summary>
		/// Indicates whether the child rows are created when the list is loaded, or just when they are accessed.
		/// </summary>
		[DefaultValue(false)]
		public bool PrecreateChildRows
		{
			get
			{
				return _precreateChildRows;
			}
			set
			{
				_precreateChildRows = value;
			}
		}

		#region ExpandableColumn

		/// <summary>
		/// The column to use for the 'expand' signs when the {@link #DataProvider} is set.
		/// </summary>
		[DefaultValue(0)]
		public int ExpandableColumnIndex
		{
			get
			{
				return _expandableColumnIndex;
			}
			set
			{
				_expandableColumnIndex = value;
				Invalidate(true);
			}
		}

		/// <summary>
		/// Returns the cumulative width of all visible columns up until the expandable column.
		/// </summary>
		public int ExpandableColumnLeft
		{
			get
			{
				if (IsHierarchical)
				{
					int j = 0;
					int k = -1;

					int left = 0;

					// k counts visible columns seen so far; the loop stops once it reaches
					// ExpandableColumnIndex, so only the widths of visible columns before the
					// expandable one are summed. With visible widths 50, 80, 30 and index 2, left
					// is 130.
					for ( ; j < Columns.Count && k != ExpandableColumnIndex; j++)
					{
						if (Columns[j].Visible)
						{
							k++;

							if (k != ExpandableColumnIndex)
								left += Columns[j].Width;
						}
					}

					return left;
				}
				else
				{
					return 0;
				}
			}
		}

		[DefaultValue(0)]
		public DataListColumn ExpandableColumn
		{
			get
			{
				// Without a child row provider there is no expand sign column at all.
				if (IsHierarchical)
				{
					int j = 0;
					int k = -1;

					// ExpandableColumnIndex counts visible columns only, so hidden columns are
					// skipped. The loop increments j once more after the match, so the matching
					// column is at j-1.
					for ( ; j < Columns.Count && k != ExpandableColumnIndex; j++)
					{
						if (Columns[j].Visible)
						{
							k++;
						}
					}

					// An index larger than the number of visible columns leaves k short of it, and
					// null is returned.
					if (k != ExpandableColumnIndex)
						return null;

					return Columns[j-1];
				}
				else
				{
					return null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns <code>true</code> if this {@link #DataList} has a {@link #DataProvider} that 
		/// includes child rows for the rows it contains, and the {@link #DataList} has been configured 
		/// to display hierarchical data.
		/// </summary>
		public bool IsHierarchical
		{
			get
				{
				return _childRowDataProvider != null;
				}
		}

		/// <summary>
		/// Gets the <see cref="DataListRow"/> at the given view index. The view index is the index of the row as it currently
		/// appears in the list, taking into account sorting, filtering and grouping. The index is zero-based and ignores
		/// hidden rows in the calculation.
		/// </summary>
		/// <param name="viewIndex">An integer indicating the view index of the row to retrieve.</param>
		/// <returns>The row at the given view index, or <code>null</code> if the index is invalid.</returns>
		public DataListRow GetRowAtViewIndex(int viewIndex)
		{
			// The view index counts visible rows only, so a hidden row never takes up an index. A
			// negative or too large index finds nothing.
			int i = -1;

			foreach (DataListRow row in Rows)
			{
				if (row.Visible)
				{
					i++;

					if (i == viewIndex)
					{
						return row;
					}
				}
			}

			return null;
		}

		[DefaultValue(true)]
		public bool CanSort
		{
			get
			{
				return _canSort;
			}
			set
			{
				_canSort = value;
			}
		}

		[DefaultValue(false)]
		public bool CanFilter
		{
			get
			{
				return _canFilter;
			}
			set
			{
				_canFilter = value;
			}
		}

		[DefaultValue(true)]
		public bool CanGroup
		{
			get
			{
				return _canGroup;
			}
			set
			{
				_canGroup = value;
			}
		}

		[DefaultValue(true)]
		public bool HeaderMenu
		{
			get
			{
				return _headerMenu;
			}
			set
			{
				_headerMenu = value;
				DoUpdate(_updateHeaderMenuDelegate);
			}
		}

		/// <summary>
		/// {@link #SelectedDataListRowCollection} containing the rows that are currently selected in this list.
		/// </summary>
		public SelectedDataListRowCollection SelectedRows
		{
			get
			{
				return _selectedRows;
			}
		}

		/// <summary>
		/// Returns an array containing the actual objects behind the selected {@link #DataListRow}s in this {@link #DataList} 
		/// with their actual type.<br/><br/>
		///
		/// If the DataList is bound to a simple list like an Array or an ArrayList, the objects behind the 
		/// {@link #DataListRow}s will be the actual items in the array or list.<br/><br/>
		///
		/// If the DataList does not have a DataProvider, the Objects are generic Objects.<br/><br/>
		///
		/// If the DataList is bound to a DataView or a DataTable, the objects are instances of the DataRowViews.
		/// </summary>
		/// <returns>an Object array</returns>
		public object[] GetSelectedObjects(Type objectType)
		{
			// Array.CreateInstance builds an array of the requested element type. The cast to
			// object[] only succeeds for reference types, so a value type here throws
			// InvalidCastException.
			Array a = Array.CreateInstance(objectType, SelectedRows.Count);
			int i = 0;
			
			foreach (DataListRow row in SelectedRows)
			{
				a.SetValue(row.DataObject.Obj, i++);
			}

			return (object[])a;
		}

		/// <summary>
		/// Returns an array containing the actual objects behind the selected {@link #DataListRow}s in this {@link #DataList} 
		/// with their actual type.<br/><br/>
		///
		/// If the DataList is bound to a simple list like an Array or an ArrayList, the objects behind the 
		/// {@link #DataListRow}s will be the actual items in the array or list.<br/><br/>
		///
		/// If the DataList does not have a DataProvider, the Objects are generic Objects.<br/><br/>
		///
		/// If the DataList is bound to a DataView or a DataTable, the objects are instances of the DataRowViews.
		/// </summary>
		/// <returns>an Object array</returns>
		public T[] GetSelectedObjects<T>()
			where T : class
		{
			T[] a = new T[SelectedRows.Count];
			int i = 0;
			
			foreach (DataListRow row in SelectedRows)
			{
				// The direct cast throws InvalidCastException when a selected object is not a T.
				a[i++] = (T)row.DataObject.Obj;
			}

			return a;
		}

		/// <summary>
		/// Retrieves an array of the <code>DataRow</code>s that are selected in this list. 
		/// </summary>
		/// <remarks>
		/// This method will throw an InvalidCastException  f the DataSource of this DataList is not a DataView.
		/// </remarks>
		public DataRow[] GetSelectedDataRows()
		{
			Array a = Array.CreateInstance(typeof(DataRow), SelectedRows.Count);
			int i = 0;
			
			foreach (DataListRow row in SelectedRows)
			{
				a.SetValue(row.DataObject.DataRow, i++);
			}

			return (DataRow[])a;
		}

		/// <summary>
		/// Retrieves an array of the <code>DataRow</code>s that are selected in this list. 
		/// </summary>
		/// <remarks>
		/// This method will throw an InvalidCastException  f the DataSource of this DataList is not a DataView.
		/// </remarks>
		/// <param name="dataRowType">The type of row to retrieve.</param>
		public DataRow[] GetSelectedDataRows(Type dataRowType)
		{
			// The array has dataRowType as its element type, so SetValue throws when a selected
			// row is not of that type, and the final cast needs a DataRow subtype.
			Array a = Array.CreateInstance(dataRowType, SelectedRows.Count);
			int i = 0;
			
			foreach (DataListRow row in SelectedRows)
			{
				a.SetValue(row.DataObject.DataRow, i++);
			}

			return (DataRow[])a;
		}

		/// <summary>
		/// If one or more rows are selected in this list, this method returns the
		/// <i>first</i> selected object. Returns <code>null</code> if no rows are selected.
		/// </summary>
		public object GetSelectedObject()
		{
			if (SelectedRows.Count > 0)
			{
				return SelectedRows[0].DataObject.Obj;
			}

			return null;
		}

		/// <summary>
		/// If one or more rows are selected in this list, this method returns the
		/// <i>first</i> selected object. Returns <code>null</code> if no rows are selected.
		/// </summary>
		public T GetSelectedObject<T>()
		{
			// With no selection this unboxes null, which throws NullReferenceException for a
			// non-nullable value type T.
			return (T)GetSelectedObject();
		}

		/// <summary>
		/// If one or more rows are selected in this list, this method returns the
		/// <i>first</i> selected <code>DataRow</code>. Returns <code>null</code> if no rows are selected.
		/// </summary>
		public DataRow GetSelectedDataRow()
		{
			if (SelectedRows.Count > 0)
			{
				return SelectedRows[0].DataObject.DataRow;
			}

			return null;
		}
		
		/// <summary>
		/// {@link #DataListRowCollection} containing all the rows in this list.
		/// </summary>
		public DataListRowCollection Rows
		{
			get
			{
				return _rows;
			}
		}
		
		/// <summary>
		/// Returns <code>true</code> if there is least one {@link #DataListRow} in this 
		/// {@link #DataList} with <code>Visible = true</code>.
		/// </summary>
		public bool HasVisibleRows
		{
			get
			{
				foreach (DataListRow row in Rows)
				{
					if (row.Visible)
						return true;
				}
			
				return false;
			}
		}
		
		/// <summary>
		/// Contains the {@link #DataListRow}s in this list that do not have a parent, meaning they are the top-level rows.
		/// </summary>
		public DataListRowCollection TopLevelRows
		{
			get
			{
				DataListRowCollection rows = new DataListRowCollection(this);

				foreach (DataListRow row in Rows)
				{
					if (row.ParentRow == null)
						rows.Add(row);
				}

				return rows;
			}
		}
		
		/// <summary>
		/// {@link #DataListColumnCollection} containing all the columns in this list.
		/// </summary>
		public DataListColumnCollection Columns
		{
			get
			{
				return _columns;
			}
		}
		
		/// <summary>
		/// Sets the columns that will appear in the list to the columns in the given collection. The order of
		/// the columns in the list is dictated by the given collection. BeginUpdate/EndUpdate is called around
		/// these operations automatically.
		/// </summary>
		/// <param name="columns">{@link #List} containing the {@link #DataListColumn}s to be displayed.</param>
		public void SetVisibleColumns(IEnumerable<DataListColumn> columns)
		{
			// The visibility changes, inserts and moves below raise column updates. Batching them
			// means the queued updates run once, at EndUpdate.
			BeginUpdate();

			// First, set all columns to hidden
			foreach (DataListColumn column in Columns)
			{
				// Columns not named in the argument stay in the collection but are hidden.
				column.Visible = false;
			}

			// Set the specified columns to visible, and put them in the specified order
			int i = 0;

			foreach (DataListColumn column in columns)
			{
				// Position i is the target slot. Every earlier slot already holds a requested
				// column, so a column found here is always at i or later.
				int index = Columns.IndexOf(column);

				// If the column is no there, add it
				if (index == -1)
				{
					Columns.Insert(i, column);
				}
				// If the column is there, but not in the right place, move it
				else if (index != i)
				{
					Columns.Move(index, i);
				}

				// A column listed twice is moved back to the current slot and counted again.
				column.Visible = true;
				i++;
			}

			EndUpdate();
		}
		
		/// <summary>
		/// {@link #DataListGroupCollection} containing all the groups in this list.
		/// </summary>
		public DataListGroupCollection Groups
		{
			get
			{
				return _groups;
			}
		}

		public void StartLoading()
		{
			// Repeated calls while loading do nothing, so one StopLoading ends any number of
			// StartLoading calls.
			if (!_isLoading)
			{
				Cursor = Cursors.WaitCursor;
				_isLoading = true;
				if (_loadingTimer == null)
				{
					_loadingTimer = new System.Windows.Forms.Timer();
					// The first tick shows the graphic only if loading lasted this long. The
					// graphic then stays up for at least one more interval, so a fast load never
					// shows it and a slow one does not flicker.
					_loadingTimer.Interval = 500; // 500ms = 0,5s
					_loadingTimer.Tick += new EventHandler(_loadingTimer_Tick);
				}

				_loadingMinTimeExpired = false;
				_shouldStopLoading = false;
				_loadingTimer.Start();
			}
		}

		private void _loadingTimer_Tick(object sender, EventArgs e)
		{
			if (_isLoading)
			{
				// First tick: the graphic is shown and the timer is restarted, so the minimum
				// display time is counted from this moment.
				if (_loadingGraphic == null || !_loadingGraphic.IsRunning)
				{
					if (_loadingGraphic == null)
						_loadingGraphic = new LoadingGraphic();

					// The graphic is centred horizontally in the visible body area and placed 50
					// pixels from the top.
					_loadingGraphic.Location = new Point(Body.VisibleRectangle.X + (Body.VisibleRectangle.Width - _loadingGraphic.Size.Width) / 2, 50);
					Body.Controls.Add(_loadingGraphic);

					_loadingGraphic.Start();
					// Update paints at once, because the UI thread stays busy while loading and no
					// normal repaint would happen.
					Body.Invalidate();
					Body.Update();

					_loadingTimer.Stop();
					_loadingTimer.Start();
				}
				else
				{
					// Second tick: the minimum display time is over. A StopLoading call that came
					// earlier was deferred, and it is carried out now.
					_loadingMinTimeExpired = true;
					
					if (_shouldStopLoading)
						StopLoading();

					_loadingTimer.Stop();
				}
			}
			else
			{
				_loadingTimer.Stop();
			}
		}

		public void StopLoading()
		{
			if (_isLoading)
			{
				// The graphic never appeared, so loading ends at once with nothing to remove.
				if (_loadingGraphic == null || !_loadingGraphic.IsRunning)
				{
					_isLoading = false;
					Cursor = Cursors.Default;
				}
				else
				{
					if (_loadingMinTimeExpired)
					{
						if (_loadingGraphic != null)
						{
							_loadingGraphic.Stop();
							Body.Controls.Remove(_loadingGraphic);
						}
					
						_isLoading = false;
						Cursor = Cursors.Default;
						Invalidate(true);
					}
					else
					{
						// The graphic is up but has not yet shown for its minimum time. The next
						// tick calls StopLoading again and finishes the stop.
						_shouldStopLoading = true;
					}
				}
			}
		}

		public bool IsLoading
		{
			get
			{
				return _isLoading;
			}
		}
		
		/// <summary>
		/// The <code>ISupportsListChangedEvents</code> that contains the
		/// data for this <see cref="DataList"/>;
		/// </summary>
		[
		RefreshProperties(RefreshProperties.All),
		Category("Data"),
		DefaultValue(null),
		Description("Indicates the list that this DataList will get its items from."),
		TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")
		]
		public object DataSource
		{
			get
			{
				return _dataSource;
			}
			set
			{
				try
				{
					// StartLoading and StopLoading form a pair within this setter. For a fast bind
					// the timer has not ticked yet, so no graphic appears.
					StartLoading();
					
					_dataSource = value;

					if (_dataSource == null)
					{
						if (_dataSourceBindingList != null)
						{
							// The handler is detached before the references are dropped, so the
							// old list no longer pushes changes into this control.
							_dataSourceBindingList.ListChanged -= _listChangedEventHandler;
						}
						
						_dataSourceList = null;
						_dataSourceBindingList = null;
						
						ClearData();
						_bodyControl.UpdateAutoScrollMinSize();
						Body.Refresh();
						
						// Returning inside try still runs the finally block, so loading is stopped
						// and sums are recalculated on a null source too.
						return;
					}
					
					// If the DataSource is a DataTable, wrap it in a DefaultView
					if (_dataSource is DataTable)
					{
						DataBindDataTable();
					}
					else if (_dataSource is DataView)
					{
						DataBindDataView();
					}
					else if (_dataSource is IBindingList)
					{
						DataBindBindingList();
					}
					else if (_dataSource is IList)
					{
						// A source that is none of these types is stored but never bound.
						DataBindList();
					}
				}
				finally
				{
					// The finally block runs even when binding throws, so the wait cursor and the
					// loading state never remain set.
					StopLoading();
					Body.Invalidate();
					OnSumChanged(); // Forces a recalculation of SUM columns
				}
			}
		}


		/// <summary>
		/// Both values are recomputed on each access, so they follow the current DPI.
		/// </summary>
		public static int CheckBoxSize => DpiAwareUtil.AdjustWidthForCurrentDpi(CHECKBOX_SIZE);
		public static int Indent => DpiAwareUtil.AdjustWidthForCurrentDpi(16);

		[DefaultValue(20)]
		public int HeaderHeight
		{
			get
			{
				return _headerHeight;
			}
			set
			{
				_headerHeight = value;
				UpdateLayout();
			}
		}
		
		[DefaultValue(18)]
		public int RowHeight
		{ 
			get
			{
				return _rowHeight;
			}
			set
			{
				_rowHeight = value;
			}
		}
		
		[DefaultValue(20)]
		public int GroupHeight
		{ 
			get
			{
				return _groupHeight;
			}
			set
			{
				_groupHeight = value;
			}
		}
		
		public IDataListRowFormatter RowFormatter
		{ 
			get
			{
				return _rowFormatter;
			}
			set
			{
				_rowFormatter = value;
			}
		}
		
		[DefaultValue(null)]
		public DataListColumn GroupColumn
		{
			get
			{
				return _groupColumn;
			}
			set
			{
				if (_groupColumn != value)
				{
					_groupColumn = value;
				
					// Grouping needs an order within each group, so the group column becomes the
					// sort column when none is set. The backing field is written directly, so no
					// sort column update is queued.
					if (_groupColumn != null && SortColumn == null)
						_sortColumn = _groupColumn;
				
					// While an update is in progress, these delegates are queued once each and run
					// at EndUpdate. Otherwise they run now, in this order.
					DoUpdate(new UpdateDelegate[] {_updateGroupColumnChangedDelegate, _updateHeaderMenuDelegate, _updateSaveStateDelegate, _stopEditingDelegate});
				}
			}
		}

		internal void Update_GroupColumnChanged()
		{
			OnGroupColumnChanged();

			if (GroupColumn != null)
			{
				Group();
			}
			else
			{
				// Hidden flags left over from collapsed groups are reset first. ApplyFilter then
				// hides again only the rows the filter rejects.
				foreach (DataListRow row in Rows)
				{
					row._visible = true;
				}

				ApplyFilter();

				if (SortColumn != null)
				{
					Sort();
				}
			}
		}

		protected virtual void OnGroupColumnChanged()
		{
			if (GroupColumnChanged != null)
				GroupColumnChanged(this, EventArgs.Empty);
		}

		protected virtual void OnSortColumnChanged()
		{
			if (SortColumnChanged != null)
				SortColumnChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Expands all of the groups in this list.
		/// </summary>
		public void ExpandAllGroups()
		{
			if (GroupColumn != null)
			{
				foreach (DataListGroup group in Groups)
				{
					group.Expanded = true;
				}
			}
		}

		/// <summary>
		/// Collapses all of the groups in this list.
		/// </summary>
		public void CollapseAllGroups()
		{
			if (GroupColumn != null)
			{
				foreach (DataListGroup group in Groups)
				{
					group.Expanded = false;
				}
			}
		}
		
		/// <summary>
		/// Returns an array of the values of all groups in this list that are expanded.
		/// </summary>
		public object[] GetExpandedGroupValues()
		{
			if (GroupColumn == null)
				return new object[] {};

			List<object> groupValues = new List<object>();
			
			foreach (DataListGroup group in Groups)
			{
				if (group.Expanded)
				{
					groupValues.Add(group.Value);
				}
			}
			
			return groupValues.ToArray();
		}

		public void ExpandGroups(object[] groupValues)
		{
			if (GroupColumn == null)
				throw new InvalidOperationException("GroupColumn has not been set.");

			// Groups not listed in groupValues end up collapsed. Values are matched with the group
			// column's comparer, not with Equals.
			CollapseAllGroups();
			
			foreach (Object groupValue in groupValues)
			{
				foreach (DataListGroup group in Groups)
				{
					if (GroupColumn.Comparer.Compare(group.Value, groupValue) == 0)
					{
						group.Expanded = true;
					}
				}
			}
		}

		public void ExpandAllRows()
		{
			// The rows are copied to an array first, because expanding can add child rows to Rows
			// while the loop runs.
			foreach (DataListRow row in Rows.ToArray())
			{
				if (row.ParentRow == null)
				{
					row.ExpandAll();
				}
			}
		}

		[DefaultValue(null)]
		public DataListColumn SortColumn
		{
			get
			{
				return _sortColumn;
			}
			set
			{
				// When CanSort is false, assignments are ignored without any error.
				if (CanSort && _sortColumn != value)
				{
					_sortColumn = value;

					DoUpdate(new UpdateDelegate[] {_updateSortColumnChangedDelegate, _updateHeaderMenuDelegate, _updateSaveStateDelegate, _updateEditorsDelegate});
				}
			}
		}

		internal void Update_SortColumnChanged()
		{
			OnSortColumnChanged();

			if (GroupColumn == null)
			{
				Sort();
			}
			else
			{
				SortGroups();
			}
		}

		[DefaultValue(SortOrder.Ascending)]
		public SortOrder SortOrder
		{
			get
			{
				return _sortOrder;
			}
			set
			{
				if (_sortOrder != value)
				{
					_sortOrder = value;

					DoUpdate(new UpdateDelegate[] {_updateSortOrderChangedDelegate, _updateHeaderMenuDelegate, _updateSaveStateDelegate, _updateEditorsDelegate});
				}
			}
		}
		
		internal void Update_SortOrderChanged()
		{
			if (GroupColumn == null)
			{
				if (IsHierarchical)
				{
					// Only the top level is reversed. Each row keeps its subtree directly below
					// it, in the same child order.
					ReverseHierarchical();
				}
				else
				{
					Reverse();
				}
			}
			else
			{
				if (IsHierarchical)
				{
					// Every group keeps its rows in Rows as one contiguous block, so a plain
					// reverse would break the child rows apart. The hierarchy is rebuilt by
					// sorting instead.
					SortGroups();
				}
				else
				{
					ReverseGroups();
				}
			}
		}
		
		/// <summary>
		/// Sorts the list according to the current {@link #SortColumn}, {@link #SortOrder}, and filters the list 
		/// according to the current {@link #FilterText}, {@link #FilteredColumns}. This method is can be called 
		/// after adding rows to the list using the low-level methods ({@link #Rows}) to force a refresh.
		/// </summary>
		public void Sort()
		{
			if (SortColumn != null && GroupColumn == null)
			{
				if (IsHierarchical)
				{
					SortHierarchical();
					ApplyFilter();
					Invalidate(true);
				}
				else
				{
					// The second argument is the group column, which is null here, so the sort
					// uses only SortColumn.
					QuickSort(Rows, null, SortColumn, SortOrder);

					ApplyFilter();

					Invalidate(true);
				}
			}
			else
			{
				ApplyFilter();
				
				Invalidate(true);
			}
		}

		private void SortHierarchical()
		{
			DataListRowCollection topLevelRows = new DataListRowCollection(this);
			foreach (DataListRow row in Rows)
			{
				if (row.ParentRow == null)
				{
					topLevelRows.Add(row);
				}
			}

			QuickSort(topLevelRows, null, SortColumn, SortOrder);

			//Sort all the child stuff by walking the top level list,
			//sorting the childs list of each, etc.

			Rows.Clear();
			foreach (DataListRow row in topLevelRows)
			{
				ArrayList allRows = new ArrayList();
				CollectAllRows(row, allRows);
				Rows.AddRange(allRows);
			}
		}

		/// <summary>
		/// Rows are added in depth-first pre-order, so every parent comes before its children.
		/// </summary>
		private void CollectAllRows(DataListRow row, ArrayList list)
		{
			list.Add(row);
			
			if (row.ChildRows != null)
			{
				foreach (DataListRow childRow in row.ChildRows)
				{
					CollectAllRows(childRow, list);
				}
			}
		}

		private void ReverseHierarchical()
		{
			DataListRowCollection topLevelRows = new DataListRowCollection(this);
			foreach (DataListRow row in Rows)
			{
				if (row.ParentRow == null)
				{
					topLevelRows.Add(row);
				}
			}

			topLevelRows.Reverse();
			
			Rows.Clear();
			foreach (DataListRow row in topLevelRows)
			{
				ArrayList allRows = new ArrayList();
				CollectAllRows(row, allRows);
				Rows.AddRange(allRows);
			}

			Invalidate(true);
		}

		/// <summary>
		/// Sorts each group according to the current {@link #SortColumn}, {@link #SortOrder}, and then 
		/// sorts the groups themselves according to the current {@link #GroupColumn}.
		/// </summary>
		private void SortGroups()
		{
			if (SortColumn != null && GroupColumn != null)
			{
				// Rows is rebuilt group by group, so each group's rows stay contiguous and in
				// group order.
				Rows.Clear();

				foreach (DataListGroup group in Groups)
				{
					QuickSort(group.Rows, null, SortColumn, SortOrder);
					
					foreach (DataListRow row in group.Rows)
					{
						ArrayList allRows = new ArrayList();
						CollectAllRows(row, allRows);
						Rows.AddRange(allRows);
					}
				}

				Invalidate(true);
			}
		}

		private void Reverse()
		{
			if (SortColumn != null)
			{
				if (GroupColumn == null)
				{
					Rows.Reverse();
				}
				
				Invalidate(true);
			}
		}
		
		private void ReverseGroups()
		{
			if (SortColumn != null && GroupColumn != null)
			{
				var rowsBefore = Rows.ToArray();
				HashSet<DataListRow> groupedRows = new HashSet<DataListRow>();
				Rows.Clear();
				
				foreach (DataListGroup group in Groups)
				{
					// Rows is rebuilt group by group from the reversed group lists, so each group's
					// rows stay contiguous and in group order. Rows in no group follow at the end.
					group.Rows.Reverse();
					
					foreach (DataListRow row in group.Rows)
					{
						Rows.Add(row);
						groupedRows.Add(row);
					}
				}

				foreach (DataListRow row in rowsBefore)
				{
					if (!groupedRows.Contains(row))
						Rows.Add(row);
				}

				Invalidate(true);
			}
		}

		private void Group()
		{
			if (IsHierarchical)
			{
				GroupHierarchical();
				return;
			}

			Groups.Clear();

			if (GroupColumn != null)
			{
				// The rows are sorted by the group column first, then by the sort column, so equal
				// group values end up next to each other and form one group each.
				QuickSort(Rows, GroupColumn, SortColumn, SortOrder);

				int i = 0;
				object group = null;
				object groupVal = null;

				// Rows the filter rejects stay in Rows but join no group. The first row that
				// passes opens a group, and following rows join it until the value changes.
				for (int j=0; j < Rows.Count; )
				{
					if (FilterRow(Rows[j]))
					{
						if (group == null)
						{
							// This is only null before the first group. Afterwards group takes the
							// value that ended the previous run, so the next group starts with
							// that value.
							group = Rows[j].DataObject[GroupColumn.DataMember];
						}

						DataListGroup curGroup = new DataListGroup(this, i++);
						Groups.Add(curGroup);
						
						curGroup._value = group;
						
						curGroup.Rows.Add(Rows[j]);
						j++;

						for ( ; j < Rows.Count; j++)
						{
							if (FilterRow(Rows[j]))
							{
								groupVal = Rows[j].DataObject[GroupColumn.DataMember];
								
								if (GroupColumn.Comparer.Compare(group, groupVal) != 0)
									break;

								curGroup.Rows.Add(Rows[j]);
							}
						}

						curGroup.Expanded = false;
						// When the inner loop ran to the end without a break, groupVal is the last
						// value of this group. The outer loop then has nothing left to process, so
						// this does no harm.
						group = groupVal;
					}
					else
					{
						j++;
					}
				}
			}

			Invalidate(true);
		}

		private void GroupHierarchical()
		{
			Groups.Clear();

			if (GroupColumn != null)
			{
				DataListRowCollection topLevelRows = new DataListRowCollection(this);

				foreach(DataListRow row in Rows)
				{
					// Filtered-out top-level rows are dropped from Rows completely, together with
					// their children, because Rows is rebuilt only from topLevelRows.
					if (row.ParentRow == null && FilterRow(row))
					{
						topLevelRows.Add(row);
					}
				}

				//Sort all rows
				QuickSort(topLevelRows, GroupColumn,SortColumn, SortOrder);
				Rows.Clear();
				foreach (DataListRow row in topLevelRows)
				{
					ArrayList allRows = new ArrayList();
					CollectAllRows(row, allRows);
					Rows.AddRange(allRows);
				}

				//Now do the grouping...

				int i = 0;
				object group = null;
				object groupVal = null;

				for (int j = 0; j < topLevelRows.Count; )
				{
					if (group == null)
					{
						group = topLevelRows[j].DataObject[GroupColumn.DataMember];
					}

					DataListGroup curGroup = new DataListGroup(this, i++);
					Groups.Add(curGroup);
						
					curGroup._value = group;
						
					curGroup.Rows.Add(topLevelRows[j]);
					j++;

					for ( ; j < topLevelRows.Count; j++)
					{
						groupVal = topLevelRows[j].DataObject[GroupColumn.DataMember];
								
						if (GroupColumn.Comparer.Compare(group, groupVal) != 0)
							break;

						curGroup.Rows.Add(topLevelRows[j]);
					}

					curGroup.Expanded = false;
					group = groupVal;
				}
			}

			Invalidate(true);
		}

		/// <summary>
		/// Gets or sets the focused {@link #DataListRow}. The focused row is the one that has the focus rectangle around it.
		/// </summary>
		[DefaultValue(null)]
		public DataListRow FocusedRow
		{
			get
			{
				return Body.FocusedRow;
			}
			set
			{
				Body.FocusedRow = value;
			}
		}

		public bool ShouldDrawFocusRectangle
		{
			get
			{
				return _shouldDrawFocusRectangle;
			}
			set
			{
				_shouldDrawFocusRectangle = value;
			}
		}

		/// <summary>
		/// Clears this list and removes all columns, rows, and
		/// groups. This function is equivalent to calling Columns.Clear(),
		/// Rows.Clear(), Groups.Clear() and SelectedRows.Clear().
		/// </summary>
		public void Clear()
		{
			_currentToolTipColumn = null;
			_currentToolTipRow = null;
			// Editing is finished before rows and columns are removed, so no editor is left
			// pointing at a removed row.
			FinishEditing();
			SelectedRows.Clear();
			FocusedRow = null;

			Columns.Clear();
			Rows.Clear();
			Groups.Clear();
			
			Refresh();
		}

		/// <summary>
		/// Clears this list of data, but keeps the columns in place. This function is equivalent to calling Rows.Clear(), Groups.Clear() and SelectedRows.Clear().
		/// </summary>
		public void ClearData()
		{
			FinishEditing();
			SelectedRows.Clear();
			FocusedRow = null;
			_currentToolTipColumn = null;
			_currentToolTipRow = null;
			
			Rows.Clear();
			Groups.Clear();
		}

		/// <summary>
		/// Begins a batch update. For all of the changes performed on this {@link #DataList} 
		/// until the matching {@link #EndUpdate} call to not be pushed through to the UI until {@link #EndUpdate} has been called.
		/// </summary>
		/// <remarks>
		/// Nested calls to BeginUpdate/EndUpdate pairs are allowed.
		/// </remarks>
		public void BeginUpdate()
		{
			_isUpdating++;
		}

		public bool IsUpdating
		{
			get
			{
				return _isUpdating > 0;
			}
		}
		
		/// <summary>
		/// Ends a batch update. 
		/// </summary>
		public void EndUpdate()
		{
			// We check if we are still updating as several update delegates can call EndUpdate, which
			// can lead to us calling EndUpdate one or more times too often.
			if (IsUpdating)
			{
				_isUpdating--;

				if (!IsUpdating)
				{
					UpdateAll();
				}
			}
		}

		private void UpdateAll()
		{
			if (!IsUpdating)
			{
				// The queue is copied and cleared before the delegates run. A delegate that calls
				// DoUpdate outside an update then runs directly and cannot change the list being
				// looped over.
				ArrayList ds = new ArrayList();
				ds.AddRange(_updateDelegates);
				_updateDelegates.Clear();
				
				foreach (UpdateDelegate updateDelegate in ds)
				{
					updateDelegate();
				}
			}
		}
		
		internal void DoUpdate(UpdateDelegate updateDelegate)
		{
			DoUpdate(new UpdateDelegate[] {updateDelegate});
		}
		
		internal void DoUpdate(params UpdateDelegate[] updateDelegates)
		{
			if (IsUpdating)
			{
				for (int i = 0; i < updateDelegates.Length; i++)
				{
					// A delegate already waiting in the queue is not added again, so it runs once
					// per batch and keeps its first position.
					int j = _updateDelegates.IndexOf(updateDelegates[i]);
					
					if (j == -1)
						_updateDelegates.Add(updateDelegates[i]);
				}
			}
			else
			{
				foreach (UpdateDelegate updateDelegate in updateDelegates)
				{
					updateDelegate();
				}
			}
		}

		internal void Update_ColumnsChanged()
		{
			if (ColumnsChanged != null)
				ColumnsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reloads the {@link #DataListRow} at the given index, i.e. invalidates the given row 
		/// {@link #DataListRow#DataObject DataObject}'s {@link #DataObject#GetAttribute(Object) cache} 
		/// in the case of an object backed row.
		/// 
		/// This is useful when the underlying data source has changed, as each of the DataListRows 
		/// performs client caching of attribute values. Calling this function will cause the given DataListRow 
		/// to fetch data from the underlying source again.
		/// </summary>
		/// <param name="index">An integer indicating the index of the {@link #DataListRow} to reload</param>
		public void ReloadRow(int index)
		{
			DataListRow row = Rows[index];
			ReloadRow(row);
		}
		
		/// <summary>
		/// Reloads the given {@link #DataListRow}, i.e. invalidates the given row {@link #DataListRow#DataObject DataObject}'s 
		/// {@link #DataObject#GetAttribute(Object) cache}.
		/// 
		/// This is useful when the underlying data source has changed, as each of the DataListRows performs 
		/// client caching of attribute values. Calling this function will cause the given DataListRow to fetch data from 
		/// the underlying source again.
		/// </summary>
		/// <param name="row">The {@link #DataListRow} to reload.</param>
		public void ReloadRow(DataListRow row)
		{
			if (IsEditing)
			{
				UpdateEditors();
			}

			row.DataObject.ClearCache();

			row.RepaintChildRows();
			
			Body.InvalidateRow(row);
		}

		/// <summary>
		/// Reloads all of the selected {@link #DataListRow}s in this list, i.e. invalidates each selected row {@link #DataListRow#DataObject DataObject}'s 
		/// {@link #DataObject#GetAttribute(Object) cache}.
		/// 
		/// This is useful when the underlying data source has changed, as each of the DataListRows performs 
		/// client caching of attribute values. Calling this function will cause the given DataListRow to fetch data from 
		/// the underlying source again.
		/// </summary>
		public void ReloadSelectedRows()
		{
			foreach (DataListRow row in SelectedRows)
			{
				ReloadRow(row);
			}
		}

		/// <summary>
		/// Reloads all of the rows in this DataList from the underlying data source.
		/// </summary>
		public void Reload()
		{
			// Assigning the same value runs the setter again, which rebinds the source and
			// rebuilds all rows.
			DataSource = DataSource;
		}
		
		/// <summary>
		/// Updates the DataSource of the list. The DataSource must be a DataTable. This function is used in conjunction with 
		/// {@link #ReloadFromDataSource} when a stored procedure fetches rows from the server in batches of 32+ rows at a time.
		/// </summary>
		/// <param name="newDataTable">The <code>DataTable</code> to update the DataSource with. The DataTable must have the same structure (columns) as the current DataSource.</param>
		public void UpdateDataSource(DataTable newDataTable)
		{
			if (DataSource == null)
			{
				DataSource = newDataTable;
			}
			else if (DataSource is DataTable)
			{
				DataTable oldDataTable = (DataTable)DataSource;
				UpdateDataTable(oldDataTable, newDataTable);
			}
			else
			{
				// DataView and list sources cannot be merged, only replaced.
				throw new Exception("Cannot update DataSource that is not a DataTable.");
			}
		}
		
		public void ReverseSortOrder()
		{
			SortOrder = (SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
		}

		#endregion
		
		#region Public Methods

		public void EnsureVisible(int row)
		{
			Body.EnsureVisible(row);
		}
		
		#region Editing
		
		public EditAction EditAction
		{
			get
			{
				return Body.EditAction;
			}
			set
			{
				Body.EditAction = value;
			}
		}

		public void StartEditing(int rowIndex)
		{
			Body.StartEditing(rowIndex);
		}

		public bool FinishEditing()
		{
			return Body.FinishEditing();
		}

		public void ForceFinishEditing()
		{
			// When committing the edit fails, the edit is discarded, so no editor is left open.
			if (!FinishEditing())
			{
				CancelEditing();
			}
		}
		
		public void CancelEditing()
		{
			Body.CancelEditing();
		}

		public void UpdateEditors()
		{
			Body.UpdateEditors();
		}

		public bool IsEditing
		{
			get
			{
				return Body.IsEditing;
			}
		}
		
		#endregion
		
		#region Checkboxes
		
		public virtual void OnCheckedChanged(DataListRow row)
		{
			if (CheckedChanged != null)
				CheckedChanged(this, row);
		}

		#endregion

		#endregion
		
		#region Protected Methods

		protected void OnDefaultAction(EventArgs e)
		{
			if (DefaultAction != null)
				DefaultAction(this, e);
		}
		
		protected void OnRefreshAction()
		{
			if (RefreshAction != null)
				RefreshAction(this, EventArgs.Empty);
		}

		#endregion

		#region Internal Properties

		internal IList DataSourceList
		{
			get
			{
				return _dataSourceList;
			}
		}

		internal IList DataSourceBindingList
		{
			get
			{
				return _dataSourceBindingList;
			}
		}

		#endregion

		#region Private Methods

		private String GetResourceString(String key)
		{
			return StringResources.ResourceManager.GetString(key);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The tooltips are cleared even when disposing is false.
			if (_toolTip != null)
			    _toolTip.RemoveAll();
            if (_headerToolTip != null)
                _headerToolTip.RemoveAll();

			if (_selectiontimer != null)
			{
				// Timers are disposed and their fields set to null, so a second Dispose call skips
				// them.
				_selectiontimer.Dispose();
				_selectiontimer = null;
			}
			if (_loadingTimer != null)
			{
				_loadingTimer.Dispose();
				_loadingTimer = null;
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
