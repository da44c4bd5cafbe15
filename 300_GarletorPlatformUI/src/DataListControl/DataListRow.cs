/*
 * Represents one row of a DataList and ties it to its data item through the nested Data class,
 * which reads and writes columns of a DataRow or DataRowView, or members of any other object by
 * reflection. Check state is kept in the bound item when the list names a CheckBoxDataMember, and
 * in the row otherwise. Child rows are built on first expansion from the list's
 * ChildRowDataProvider. They are inserted into the list's shared Rows collection directly after
 * their parent and stay hidden until the parent is expanded. A change notification from a bindable
 * child source discards and rebuilds those children.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataListRow : IDataListRow
	{
		/// <summary>
		/// Child rows start hidden and are shown or hidden by their parent's Expanded setter;
		/// ViewIndex and VisibleChildRows skip hidden rows.
		/// </summary>
		internal bool _visible = true;
		internal Data _dataObject;
		/// <summary>
		/// Only used when the list has no CheckBoxDataMember; otherwise the check state lives in
		/// the data item.
		/// </summary>
		internal CheckState _checkState = CheckState.Unchecked;
		/// <summary>
		/// Zero-based position of the item within its parent's child source, assigned in DataBind.
		/// </summary>
		internal int _dataIndex = 0;

		private bool _isExpanded;
		private object _childRowData;
		private IList _childRowDataList;
		private IBindingList _childRowDataBindingList;
		/// <summary>
		/// Kept in a field so every subscription and unsubscription on the child binding list uses
		/// this same delegate.
		/// </summary>
		private readonly ListChangedEventHandler _listChangedEventHandler;

		internal DataListRow(DataList list)
		{
			_list = list;
			_listChangedEventHandler = BindingList_ListChanged;
		}
		
		public object Item
		{
			get { return DataObject.Obj; }
		}

		public bool Selected
		{
			get { return _list.SelectedRows.Contains(this); }
			set
			{
				if (value)
					_list.SelectedRows.Add(this);
				else
					if (!value) _list.SelectedRows.Remove(this);
			}
		}

		public bool CheckBoxEnabled
		{
			// Read per row from the bound item when a member is configured, otherwise taken from
			// the list-wide setting.
			get { return _list.CheckBoxEnabledDataMember != null ? Convert.ToBoolean(_dataObject[_list.CheckBoxEnabledDataMember]) : _list.CheckBoxEnabled; }
		}

		public bool Checked
		{
			get
			{
				if (_list.CheckBoxDataMember != null)
					return Convert.ToBoolean(_dataObject[_list.CheckBoxDataMember]);

				// Indeterminate counts as checked here.
				return _checkState != CheckState.Unchecked;
			}
			set
			{
				if (_list.CheckBoxDataMember != null)
					_dataObject[_list.CheckBoxDataMember] = value;
				else
					_checkState = value ? CheckState.Checked : CheckState.Unchecked;

				// Repaints at once unless the list is inside an update, in which case the
				// invalidation is handed to DoUpdate.
				if (!_list.IsUpdating) _list.Body.InvalidateRow(this);
				else _list.DoUpdate(_list._updateInvalidateDelegate);
			}
		}

		public CheckState CheckState
		{
			get
			{
				if (_list.CheckBoxDataMember != null)
					return Convert.ToBoolean(_dataObject[_list.CheckBoxDataMember]) ? CheckState.Checked : CheckState.Unchecked;

				return _checkState;
			}
			set
			{
				if (_list.CheckBoxDataMember != null)
					_dataObject[_list.CheckBoxDataMember] = value != CheckState.Unchecked;
				else
					_checkState = value;

				if (!_list.IsUpdating) _list.Body.InvalidateRow(this);
				else _list.DoUpdate(_list._updateInvalidateDelegate);
			}
		}

		/// <summary>
		/// Counts the visible rows before this one in the list's Rows. With A visible, B hidden and
		/// C visible, C gets 1. A hidden row gets -1, and a row missing from Rows gets the total
		/// visible count.
		/// </summary>
		public int ViewIndex
		{
			get
			{
				if(!Visible)
				{
					return -1;
				}
				int viewRow = 0;
				foreach (DataListRow row in _list.Rows)
				{
					if(row == this)
					{
						return viewRow;
					}
					if(row.Visible)
					{
						viewRow++;
					}
				}
				return viewRow;
			}
		}
		public bool Visible
		{
			get { return _visible; }
		}

		public Data DataObject
		{
			get { return _dataObject; }
		}
		
  
		public DataListRow ParentRow { get; private set; }
		
		public DataListRowCollection ChildRows { get; private set; }
  
		/// <summary>
		/// Walks depth first: each visible child is followed by its own visible descendants, and a
		/// hidden child's whole subtree is skipped.
		/// </summary>
		public DataListRowCollection VisibleChildRows
		{
			get
			{
				DataListRowCollection visibleChildren = new DataListRowCollection(_list);
				if(ChildRows == null)
				{
					return visibleChildren;
				}
				foreach (DataListRow childRow in ChildRows)
				{
					if(childRow.Visible)
					{
						visibleChildren.Add(childRow);
						visibleChildren.AddRange(childRow.VisibleChildRows);
					}
				}
				return visibleChildren;
			}
		}
  
		/// <summary>
		/// A top-level row has depth 0 and its child has depth 1.
		/// </summary>
		public int Depth
		{
			get
			{
				int depth = 0;
				for(DataListRow row = this; row.ParentRow != null; row = row.ParentRow)
				{
					depth++;
				}
				return depth;
			}
		}
  
		/// <summary>
		/// Before children exist the provider decides; once they have been created and found empty,
		/// this becomes false.
		/// </summary>
		public bool CanHaveChildRows
		{
			get
			{
				return _list.ChildRowDataProvider != null
				       && _list.ChildRowDataProvider.ShouldCheckChildRowData(this)
				       && (ChildRows == null || ChildRows.Count > 0);
			}
		}
  
		public void ResetChildRowData()
		{
			// Collapsing goes through the Expanded setter, so it throws when the list has no
			// ChildRowDataProvider.
			Expanded = false;
			if (ChildRows != null)
			{
				foreach (DataListRow childRow in ChildRows)
				{
					// Grandchildren are reset and removed first, so no descendant stays in the
					// shared Rows collection.
					childRow.ResetChildRowData();
					_list.Rows.Remove(childRow);
					if(childRow.Visible)
					{
						_list.Invalidate(true);
					}
				}
				ChildRows = null;
				_childRowData = null;
				_childRowDataList = null;
				if (_childRowDataBindingList != null)
					_childRowDataBindingList.ListChanged -= _listChangedEventHandler;
				_childRowDataBindingList= null;
			}
		}

		public void RepaintChildRows()
		{
			if (Expanded && ChildRows != null)
				foreach (var childRow in ChildRows) _list._bodyControl.InvalidateRow(childRow);
		}

		public bool Expanded
		{
			get { return _isExpanded; }
			set
			{
				if (_list.ChildRowDataProvider == null)
					throw new InvalidOperationException(
						"Expanding rows is only available when a ChildRowDataProvider is set.");

				if (_isExpanded != value)
				{
					_isExpanded = value;

					// Children are created lazily on the first expansion and kept across later
					// collapses.
					if (_isExpanded && ChildRows == null)
						CreateChildRows();

					foreach (var childRow in ChildRows)
					{
						// Collapsing cascades, so grandchildren are hidden as well.
						if (!_isExpanded)
							childRow.Expanded = false;

						childRow._visible = _isExpanded;
						if(!childRow._visible)
						{
							// A row that becomes hidden is deselected and loses focus so that
							// neither points at an invisible row.
							childRow.Selected = false;
							if(_list.FocusedRow == childRow)
							{
								_list.FocusedRow = null;
							}
						}
					}

					// The number of visible rows changed, so the scrollable area is recalculated.
					_list.Body.UpdateAutoScrollMinSize();
					_list.Invalidate(true);
				}
			}
		}

		/// <summary>
		/// Expands this row and then every descendant, depth first.
		/// </summary>
		public void ExpandAll()
		{
			Expanded = true;
			if (ChildRows != null)
			{
				foreach (var childRow in ChildRows)
				{
					childRow.ExpandAll();
				}
			}
		}

		public void CreateChildRows()
		{
			ChildRows = new DataListRowCollection(_list);

			_childRowData = _list.ChildRowDataProvider.GetChildRowData(this);
			// DataTable is tested separately because it is not itself an IList. A source of any
			// other type leaves ChildRows empty.
			if (_childRowData is DataTable)
				DataBindDataTable();
			else if (_childRowData is DataView)
				DataBindDataView();
			else if (_childRowData is IBindingList)
				DataBindBindingList();
			else if (_childRowData is IList)
				DataBindList();

			// update central collection

			int index = _list.Rows.IndexOf(this);
			// Keeps children right after the parent in source order: with the parent at index 4,
			// three children go to 5, 6 and 7.
			foreach (var childRow in ChildRows)
				_list.Rows.Insert(index += 1, childRow);
		}

		private void DataBindDataTable()
		{
			if (_childRowDataBindingList != null)
				_childRowDataBindingList.ListChanged -= _listChangedEventHandler;

			var table = (DataTable) _childRowData;
			// Binding goes through DefaultView, so child items are DataRowView objects.
			_childRowDataList = table.DefaultView;
			_childRowDataBindingList = table.DefaultView;
			_childRowDataBindingList.ListChanged += _listChangedEventHandler;

			DataBind();
		}

		private void DataBindDataView()
		{
			if (_childRowDataBindingList != null)
				_childRowDataBindingList.ListChanged -= _listChangedEventHandler;

			var view = (DataView) _childRowData;
			_childRowDataList = view;
			_childRowDataBindingList = view;
			_childRowDataBindingList.ListChanged += _listChangedEventHandler;

			DataBind();
		}

		private void DataBindBindingList()
		{
			if (_childRowDataBindingList != null)
				_childRowDataBindingList.ListChanged -= _listChangedEventHandler;

			var list = (IBindingList) _childRowData;
			_childRowDataList = list;
			_childRowDataBindingList = list;
			_childRowDataBindingList.ListChanged += _listChangedEventHandler;

			DataBind();
		}

		private void DataBindList()
		{
			if (_childRowDataBindingList != null)
				_childRowDataBindingList.ListChanged -= _listChangedEventHandler;

			_childRowDataList = (IList) _childRowData;
			// A plain IList raises no change events, so these children are not rebuilt when the
			// source changes.
			_childRowDataBindingList = null;

			DataBind();
		}

		private void DataBind()
		{
			int dataIndex = 0;
			// Each child is created hidden and points back to this row through ParentRow.
			foreach (object obj in _childRowDataList)
			{
				DataListRow row = new DataListRow(_list);

				row._dataIndex = dataIndex;
				row._visible = false;
				row._dataObject = new Data(row, obj);

				row.ParentRow = this;
				ChildRows.Add(row);

				dataIndex++;
			}
		}

		private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Reset unsubscribes and collapses this row; CreateChildRows resubscribes and rebuilds
			// the children hidden, so the row stays collapsed after any change.
			ResetChildRowData();
			CreateChildRows();
		}

		/// <summary>
		/// Wraps one row's item and reads its members by name: by column for DataRow and
		/// DataRowView, and by reflection otherwise.
		/// </summary>
		public class Data
		{
			private readonly DataListRow _row;
			/// <summary>
			/// Sized to the list's column count. The indexer returns a cached value when one is
			/// present, and the setter evicts the key before writing.
			/// </summary>
			private readonly Dictionary<string, object> _cache;

			internal Data(DataListRow row, object obj)
			{
				_row = row;
				Obj = obj;
				_cache = new Dictionary<string, object>(row._list.Columns.Count);
			}

			public void ClearCache() { _cache.Clear(); }

			public object Obj { get; }
			/// <summary>
			/// For DataRow and DataRowView an unknown column yields null. For other objects a
			/// dotted path such as "Address.City" is followed through runtime values, and the last
			/// segment's declared property or field type is returned. An unknown member throws.
			/// </summary>
			public Type GetDataType(string dataMember)
			{
				if (Obj is DataRow)
				{
					DataColumn col = ((DataRow) Obj).Table.Columns[dataMember];

					if (col == null)
						return null;

					return col.DataType;
				}
				else if (Obj is DataRowView)
				{
					DataColumn col = ((DataRowView) Obj).DataView.Table.Columns[dataMember];

					if (col == null)
						return null;

					return col.DataType;
				}

				var t = Obj.GetType();

				object o = Obj;

				char[] delimiters = {'.'};
				string[] memberParts = dataMember.Split(delimiters);
				for (int i = 0; i < memberParts.Length - 1; i++)
				{
					if (t.GetProperty(memberParts[i]) != null)
						o = t.InvokeMember(memberParts[i], BindingFlags.GetProperty, null, o, null);
					else
						o = t.InvokeMember(memberParts[i], BindingFlags.GetField, null, o, null);

					// The next segment is looked up on the runtime type of the value just read, so
					// a null intermediate value throws here.
					t = o.GetType();
				}

				PropertyInfo info = t.GetProperty(memberParts[memberParts.Length - 1]);
				if (info != null)
					return info.PropertyType;

				FieldInfo finfo = t.GetField(memberParts[memberParts.Length - 1]);
				if (finfo != null)
					return finfo.FieldType;

				throw new Exception(string.Format("Datamember '{0}' could not be found on type '{1}'.", dataMember,
					Obj.GetType().FullName));
			}
			
			private PropertyInfo GetPropertyInfo(string propertyName)
			{
				PropertyInfo info;
				Type type = this.Obj.GetType();
				// This cache lives on the list and is keyed by name only; an entry is used only
				// when it was taken from this item's type.
				if (_row._list._propertyCache.TryGetValue(propertyName, out info) && info.ReflectedType == type)
				{
					return info;
				}

				info = type.GetProperty(propertyName);

				if (info == null)
					throw new Exception(string.Format("Property '{0}' could not be found on type '{1}'.", propertyName,
						type.FullName));
				// On a miss the entry is overwritten, so items of different types sharing a
				// property name keep replacing each other's entry.
				_row._list._propertyCache[propertyName] = info;

				return info;
			}


			public object this[string dataMember]
			{
				get
				{
					object value;
					if (_cache.TryGetValue(dataMember, out value))
					{
						return value;
					}

					if (Obj is DataRow)
						return ((DataRow) Obj)[dataMember];

					if (Obj is DataRowView)
						return ((DataRowView) Obj).Row[dataMember];

					// Unlike GetDataType, this takes a single property name; a dotted path is not
					// found and throws.
					PropertyInfo info = this.GetPropertyInfo(dataMember);

					return info.GetValue(Obj, null);
				}
				set
				{
					// Evicting first keeps a stale cached value from being returned after the
					// write.
					if (_cache.ContainsKey(dataMember))
					{
						_cache.Remove(dataMember);
					}
					if (Obj is DataRow)
					{
						((DataRow) Obj)[dataMember] = value;
					}
					else if (Obj is DataRowView)
					{
						((DataRowView) Obj).Row[dataMember] = value;
					}
					else
					{
						Type t = this.Obj.GetType();
						// Only properties can be written here; a public field cannot be set this
						// way.
						t.InvokeMember(dataMember, BindingFlags.SetProperty, null, this.Obj, new[] {value});
					}
				}
			}
		}
	}
}
