/*
 * Holds the collections and item objects behind a data list control: its columns, its rows, the
 * selected rows, its groups, and an image provider for cells. Each object keeps a reference to its
 * owning DataList and calls back into it to repaint through Body, to reach Rows or SelectedRows,
 * to share the property cache, and to report changes. A row wraps one bound item in a nested Data
 * accessor and can expand into child rows that a ChildRowDataProvider supplies; the child rows are
 * inserted into the list's Rows right after their parent. Row collections keep a dictionary from
 * each row's data key to the row, and the CollectionBase hooks keep it in step. Selection changes
 * ask the list for permission first and then report the change; a BeginUpdate/EndUpdate pair
 * merges a batch into a single change notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Common;

namespace Garletor.MultiTerm.Desktop.Common
{
/// <summary>
/// Ordered column list tied to one DataList. Each mutation sets or clears the column's List
/// back-reference and then reports through OnChanged.
/// </summary>
public class DataListColumnCollection : CollectionBase
{
    /// <summary>
    /// Owner supplied by the internal constructor and passed to every column added.
    /// </summary>
    private DataList _list;

    //
    // Constructor
    //
    internal DataListColumnCollection(DataList list)
    {
        _list = list;
    }

    //
    // Methods
    //
    public void Add(DataListColumn c)
    {
        InnerList.Add(c);
        // List is assigned before the optional width update, so the column is already attached to
        // the list when UpdateWidth runs.
        c.List = _list;

        if (_list.AutoSizeColumns)
        {
            c.UpdateWidth();
        }

        OnChanged();
    }

    /// <summary>
    /// Unlike Add, this never calls UpdateWidth, even when AutoSizeColumns is set. A single
    /// OnChanged covers the whole batch.
    /// </summary>
    public void AddRange(DataListColumn[] c)
    {
        InnerList.AddRange(c);
        for (int i = 0; i < c.Length; i++)
        {
            c[i].List = _list;
        }

        OnChanged();
    }

    public void Remove(DataListColumn c)
    {
        // The back-reference is cleared and OnChanged fires whether or not the column was present.
        InnerList.Remove(c);
        c.List = null;
        OnChanged();
    }

    public void Insert(int index, DataListColumn c)
    {
        InnerList.Insert(index, c);
        c.List = _list;
        OnChanged();
    }

    //
    // Properties
    public DataListColumn this[int index]
    {
        get { return ((DataListColumn)InnerList[index]); }
    }

    /// <summary>
    /// Both indexes refer to positions before the removal. A backward move is direct: moving index
    /// 4 to 1 puts the column at 1.
    /// </summary>
    public void Move(int fromIndex, int toIndex)
    {
        DataListColumn col = this[fromIndex];
        InnerList.RemoveAt(fromIndex);
        if (fromIndex > toIndex)
        {
            InnerList.Insert(toIndex, col);
        }
        else
        {
            // Removing the column first shifts every later index down by one, so a forward move
            // targets toIndex - 1; e.g. moving index 1 to 4 lands the column at index 3, just
            // before the column that was at 4. The first column stays where it is.
            InnerList.Insert(Math.Max(0, toIndex - 1), col);
        }
        OnChanged();
    }

    public int IndexOf(DataListColumn col)
    {
        return InnerList.IndexOf(col);
    }

    //
    // Methods

    protected virtual void OnChanged()
    {
        // Every mutation ends here, so the owning list hears about each change once.
        _list.CallOnColumnsChanged();
    }
}

/// <summary>
/// One displayed row. It wraps a bound item in Data and keeps its check state and visibility, plus
/// an optional parent and lazily loaded child rows.
/// </summary>
public class DataListRow
{
    private DataList _list;
    /// <summary>
    /// Set when the row is created and rewritten by the Reverse and SetRow methods of the row
    /// collection. The public ViewIndex property does not read it.
    /// </summary>
    internal int _viewIndex;
    internal Data _dataObject;
    /// <summary>
    /// Used only when the list has no CheckBoxDataMember. Otherwise the check state lives in the
    /// data item.
    /// </summary>
    internal CheckState _checkState;
    internal int _dataIndex;
    /// <summary>
    /// Top-level rows start visible. Child rows are created hidden and are shown or hidden by their
    /// parent's Expanded setter.
    /// </summary>
    internal bool _visible = true;

    // Relations information
    private DataListRow _parentRow;
    private DataListRowCollection _childRows;
    private bool _isExpanded;
    /// <summary>
    /// Raw result of the provider. _childRowDataList is what DataBind enumerates.
    /// _childRowDataBindingList is the same source when it raises ListChanged, and null otherwise.
    /// </summary>
    private object _childRowData;
    private IList _childRowDataList;
    private IBindingList _childRowDataBindingList;
    private ListChangedEventHandler _listChangedEventHandler;


    //
    // Constructor
    //

    internal DataListRow(DataList list, int viewIndex)
    {
        _list = list;
        _viewIndex = viewIndex;
        // One handler instance is kept, so every rebinding and reset unsubscribes and subscribes
        // the same delegate.
        _listChangedEventHandler = new ListChangedEventHandler(BindingList_ListChanged);

    }

    //
    // Selection Stuff
    //
    public bool Selected
    {
        get { return _list.SelectedRows.Contains(this); }
        set
        {
            // Goes through SelectedRows.Add and Remove, which apply the selection mode and raise
            // the changing and changed notifications.
            if (value) _list.SelectedRows.Add(this);
            else if (!value) _list.SelectedRows.Remove(this);
        }
    }

    /// <summary>
    /// Asks the list for permission first. It returns false and leaves the selection alone if the
    /// list refuses.
    /// </summary>
    public bool DoSelect()
    {
        if (_list.SelectedRows.OnSelectedRowsChanging())
        {
            _list.SelectedRows.Add(this);
            return true;
        }
        return false;
    }

    //
    // Checkbox Stuff
    //

    public bool CheckBoxEnabled
    {
        get
        {
            if (_list.CheckBoxEnabledDataMember != null)
            {
                // The value comes from the bound item. Convert.ToBoolean turns a null value into
                // false.
                return Convert.ToBoolean(_dataObject[_list.CheckBoxEnabledDataMember]);
            }
            else return _list.CheckBoxEnabled;
        }
    }

    public bool Checked
    {
        get
        {
            if (_list.CheckBoxDataMember != null)
            {
                return Convert.ToBoolean(_dataObject[_list.CheckBoxDataMember]);
            }
            else
            {
                // In unbound mode, Indeterminate counts as checked.
                return _checkState != CheckState.Unchecked;
            }
        }

        set
        {
            if (_list.CheckBoxDataMember != null)
            {
                // Written through the Data indexer, which also drops any cached value for this
                // member.
                _dataObject[_list.CheckBoxDataMember] = value;
            }
            else
            {
                _checkState = value ? CheckState.Checked : CheckState.Unchecked;
            }

            // While the list is updating, the repaint is deferred through DoUpdate. Otherwise only
            // this row is invalidated. OnCheckedChanged fires on every set, even when the value is
            // unchanged.
            if (_list.IsUpdating)
            {
                _list.DoUpdate(_list._updateInvalidateDelegate);
            }
            else
            {
                _list.Body.InvalidateRow(this);
            }

            OnCheckedChanged();
        }
    }

    public CheckState CheckState
    {
        get
        {
            if (_list.CheckBoxDataMember != null)
            {
                // A bound checkbox only holds a bool, so only Checked or Unchecked can be returned
                // here.
                return Convert.ToBoolean(_dataObject[_list.CheckBoxDataMember]) ?
                    CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                return _checkState;
            }
        }

        set
        {
            if (_list.CheckBoxDataMember != null)
            {
                // Storing Indeterminate in a bound checkbox writes true, so reading it back gives
                // Checked.
                _dataObject[_list.CheckBoxDataMember] = value != CheckState.Unchecked;
            }
            else
            {
                _checkState = value;
            }

            if (_list.IsUpdating)
            {
                _list.DoUpdate(_list._updateInvalidateDelegate);
            }
            else
            {
                _list.Body.InvalidateRow(this);
            }

            OnCheckedChanged();
        }
    }

    public virtual void OnCheckedChanged()
    {
        _list.OnCheckedChanged(this);
    }

    /// <summary>
    /// Computed on every call by counting the visible rows before this one in the list's Rows, so
    /// it costs O(n). Example: with rows A visible, B hidden, C visible, C reports 1. A hidden row
    /// reports -1.
    /// </summary>
    public int ViewIndex
    {
        get
        {
            if (!Visible)
            {
                return -1;
            }

            int visibleIndex = 0;
            foreach (DataListRow compare in _list.Rows)
            {
                if (compare == this) return visibleIndex;

                if (compare.Visible) visibleIndex++;
            }

            return visibleIndex;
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

    //
    // Relations Stuff
    //

    public DataListRow ParentRow
    {
        get { return _parentRow; }
    }

    public DataListRowCollection ChildRows
    {
        get { return _childRows; }
    }

    /// <summary>
    /// Builds a new collection on each call, in depth-first pre-order: each visible child is
    /// followed by its own visible descendants. A hidden child's subtree is skipped.
    /// </summary>
    public DataListRowCollection VisibleChildRows
    {
        get
        {
            DataListRowCollection visibleChildRows = new DataListRowCollection(_list);

            if (_childRows == null)
            {
                return visibleChildRows;
            }

            foreach (DataListRow row in ChildRows)
            {
                if (row.Visible)
                {
                    visibleChildRows.Add(row);
                    visibleChildRows.AddRange(row.VisibleChildRows);
                }
            }

            return visibleChildRows;
        }
    }

    /// <summary>
    /// Counts the ParentRow links. A top-level row is 0 and its child is 1.
    /// </summary>
    public int Depth
    {
        get
        {
            int depth = 0;
            DataListRow current = this;
            while(current.ParentRow != null)
            {
                depth++;
                current = current.ParentRow;
            }
            return depth;
        }
    }

    /// <summary>
    /// Indicates if this row can have child rows, determined via the ChildRowDataProvider
    /// </summary>
    public bool CanHaveChildRows
    {
        get
        {
            // True while the children are unloaded or loaded and non-empty. Once a load returns no
            // items, this stays false until ResetChildRowData clears the cache.
            return _list.ChildRowDataProvider != null &&
                _list.ChildRowDataProvider.ShouldCheckChildRowData(this) &&
                (_childRows == null || _childRows.Count > 0);
        }
    }

    /// <summary>
    /// Resets the child row cache so that child rows will be re-read from the
    /// ChildRowsDataProvider next time the item is expanded.
    /// </summary>
    public void ResetChildRowData()
    {
        // Collapsing first hides and deselects the whole subtree before its rows leave the list.
        // This throws when no provider is set.
        Expanded = false;

        if (_childRows != null)
        {
            foreach (DataListRow row in ChildRows)
            {
                // Recursing first removes grandchildren from the list's Rows before their parent
                // row.
                row.ResetChildRowData();
                _list.Rows.Remove(row);

                if (row.Visible)
                {
                    _list.Invalidate(true);
                }
            }

            _childRows = null;
            _childRowData = null;
            _childRowDataList = null;
            if (_childRowDataBindingList != null)
            {
                // Unsubscribing stops later changes in the old source from rebuilding this row.
                _childRowDataBindingList.ListChanged -= _listChangedEventHandler;
            }
            _childRowDataBindingList = null;
        }
    }

    /// <summary>
    /// Repaints all the children of this row.
    /// </summary>
    public void RepaintChildRows()
    {
        // Only direct children are repainted, not deeper descendants.
        if (Expanded && _childRows != null)
        {
            foreach (DataListRow row in ChildRows)
            {
                _list._bodyControl.InvalidateRow(row);
            }
        }
    }

    /// <summary>
    /// Indicates if this row is expanded and its child rows are displayed
    /// </summary>
    public bool Expanded
    {
        get { return _isExpanded; }
        set
        {
            // The check runs before the comparison, so any set without a provider throws, even one
            // to the current value.
            if (_list.ChildRowDataProvider == null)
            {
                throw new InvalidOperationException("Expanding rows is only available when a ChildRowDataProvider is set.");
            }

            if (_isExpanded != value)
            {
                _isExpanded = value;

                // Children are loaded lazily on the first expand and then reused until
                // ResetChildRowData.
                if (_isExpanded && _childRows == null)
                {
                    CreateChildRows();
                }

                foreach (DataListRow row in _childRows)
                {
                    if (!_isExpanded)
                    {
                        // Collapsing recurses, so nested expanded rows are also collapsed and
                        // hidden.
                        row.Expanded = false;
                    }

                    row._visible = _isExpanded;

                    if (!row._visible)
                    {
                        // Hidden rows leave the selection and give up focus, so no hidden row
                        // stays selected or focused.
                        row.Selected = false;
                        if (_list.FocusedRow == row)
                        {
                            _list.FocusedRow = null;
                        }
                    }
                }

                // The number of visible rows changed, so the scroll extent is recomputed before
                // the full repaint.
                _list.Body.UpdateAutoScrollMinSize();
                _list.Invalidate(true);
            }
        }
    }

    /// <summary>
    /// Expands this row and then every descendant. Each level may call the provider, so the whole
    /// tree gets loaded. Throws without a provider.
    /// </summary>
    public void ExpandAll()
    {
        Expanded = true;
        if (ChildRows != null)
        {
            foreach (DataListRow row in ChildRows)
            {
                row.ExpandAll();
            }
        }
    }

    /// <summary>
    /// The order of the type checks matters. DataView is itself an IBindingList, and IBindingList
    /// extends IList, so the more specific types must be tested first. A null result or any other
    /// type leaves an empty child collection.
    /// </summary>
    public void CreateChildRows()
    {
        _childRows = new DataListRowCollection(_list);
        _childRowData = _list.ChildRowDataProvider.GetChildRowData(this);

        if (_childRowData is DataTable)
        {
            DataBindDataTable();
        }
        else if (_childRowData is DataView)
        {
            DataBindDataView();
        }
        else if (_childRowData is IBindingList)
        {
            DataBindBindingList();
        }
        else if (_childRowData is IList)
        {
            DataBindList();
        }

        // Children go straight after this row in the list's Rows, in data order. Example: a parent
        // at index 5 with three children puts them at 6, 7 and 8.
        int currentIndex = _list.Rows.IndexOf(this);
        foreach (DataListRow row in _childRows)
        {
            _list.Rows.Insert(++currentIndex, row);
        }
    }

    /// <summary>
    /// A DataTable is bound through its DefaultView, so the children follow that view's sort and
    /// filter and its ListChanged events.
    /// </summary>
    private void DataBindDataTable()
    {
        if (_childRowDataBindingList != null)
        {
            _childRowDataBindingList.ListChanged -= _listChangedEventHandler;
        }

        DataTable data = (DataTable)_childRowData;

        _childRowDataList = data.DefaultView;
        _childRowDataBindingList = data.DefaultView;

        _childRowDataBindingList.ListChanged += _listChangedEventHandler;
        DataBind();
    }

    private void DataBindDataView()
    {
        if (_childRowDataBindingList != null)
        {
            _childRowDataBindingList.ListChanged -= _listChangedEventHandler;
        }

        DataView data = (DataView)_childRowData;
        _childRowDataList = data;
        _childRowDataBindingList = data;

        _childRowDataBindingList.ListChanged += _listChangedEventHandler;
        DataBind();
    }

    private void DataBindBindingList()
    {
        if (_childRowDataBindingList != null)
        {
            _childRowDataBindingList.ListChanged -= _listChangedEventHandler;
        }

        IBindingList data = (IBindingList)_childRowData;
        _childRowDataList = data;
        _childRowDataBindingList = data;

        _childRowDataBindingList.ListChanged += _listChangedEventHandler;
        DataBind();
    }

    private void DataBindList()
    {
        if (_childRowDataBindingList != null)
        {
            _childRowDataBindingList.ListChanged -= _listChangedEventHandler;
        }

        _childRowDataList = (IList)_childRowData;
        // A plain IList raises no change events, so these children are only refreshed by an
        // explicit reset.
        _childRowDataBindingList = null;

        DataBind();
    }

    /// <summary>
    /// Creates one hidden child row per item. Each row records its position in the child data as
    /// _dataIndex, and gets a view index of the parent's ViewIndex plus the position plus one:
    /// under a parent at 4, the children get 5, 6 and 7.
    /// </summary>
    private void DataBind()
    {
        IEnumerator columnEnumerator = _list.Columns.GetEnumerator();

        int index = 0;
        int viewIndex = ViewIndex;

        foreach (object dataObject in _childRowDataList)
        {
            DataListRow row = new DataListRow(_list, viewIndex + (index + 1));
            row._dataIndex = index;
            row._visible = false;
            row._dataObject = new Data(row, dataObject);
            row._parentRow = this;
            _childRows.Add(row);
            index++;
        }
    }

    /// <summary>
    /// Any change to the source rebuilds every child. The reset also collapses this row, so the new
    /// children start hidden.
    /// </summary>
    private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
    {
        ResetChildRowData();
        CreateChildRows();
    }


    /// <summary>
    /// Accessor for the fields of one bound item. DataRow and DataRowView items are read by column
    /// name, and any other object by reflection over public properties. A per-item dictionary is
    /// consulted before the source.
    /// </summary>
    public class Data
    {
        private DataListRow _row;
        private object _obj;
        private Dictionary<string, object> _cache;

        internal Data(DataListRow row, object obj)
        {
            _row = row;
            _obj = obj;
            // The capacity is sized to the column count, one possible entry per column.
            _cache = new Dictionary<string, object>(row._list.Columns.Count);
        }

        public void ClearCache() { _cache.Clear(); }
        public object Obj { get { return _obj; } }

        /// <summary>
        /// For DataRow and DataRowView items, returns the column's DataType, or null when no column
        /// has that name. For other objects, a dotted path such as "Address.City" is walked:
        /// Address is read from the item (a property is preferred over a field), then City is
        /// looked up on that value's runtime type. A null intermediate value fails at GetType, and
        /// an unknown final member throws.
        /// </summary>
        public Type GetDataType(string dataMember)
        {
            if (Obj is DataRow)
            {
                DataColumn dc = ((DataRow)Obj).Table.Columns[dataMember];
                if (dc == null)
                    return null;
                else
                    return dc.DataType;
            }
            else if (Obj is DataRowView)
            {
                DataColumn dc = ((DataRowView)Obj).DataView.Table.Columns[dataMember];
                if (dc == null)
                    return null;
                else
                    return dc.DataType;
            }
            else
            {
                Type t = Obj.GetType();

                object curObj = Obj;
                PropertyInfo p;
                FieldInfo f;

                string[] tokens = dataMember.Split(new char[] { '.'});

                for (int i = 0; i < tokens.Length - 1; i++)
                {
                    if (t.GetProperty(tokens[i]) != null)
                        curObj = t.InvokeMember(tokens[i], BindingFlags.GetProperty, null, curObj, null);
                    else
                        curObj = t.InvokeMember(tokens[i], BindingFlags.GetField, null, curObj, null);

                    t = curObj.GetType();
                }

                if ((p = t.GetProperty(tokens[tokens.Length - 1])) != null)
                    return p.PropertyType;
                else if ((f = t.GetField(tokens[tokens.Length - 1])) != null)
                    return f.FieldType;
                else
                    throw new Exception(string.Format("Datamember '{0}' could not be found on type '{1}'.",
                        dataMember, Obj.GetType().FullName));
            }
        }

        /// <summary>
        /// Unlike GetDataType, the name is not split on dots, so only a direct public property
        /// resolves. A missing property throws.
        /// </summary>
        private PropertyInfo GetPropertyInfo(string propertyName)
        {
            PropertyInfo prop;
            // The cache sits on the list and is keyed only by name; an entry cached for another
            // type is looked up again for this item's type and replaced.
            if (_row._list._propertyCache.TryGetValue(propertyName, out prop) &&
                prop.ReflectedType == Obj.GetType())
            {
                return prop;
            }

            Type type = Obj.GetType();
            prop = type.GetProperty(propertyName);
            if (prop == null)
            {
                throw new Exception(string.Format("Property '{0}' could not be found on type '{1}'.",
                    propertyName, type.FullName));
            }

            _row._list._propertyCache[propertyName] = prop;
            return prop;
        }

        public DataRow DataRow
        {
            get
            {
                if (Obj is DataRow)
                {
                    return (DataRow)Obj;
                }
                else if (Obj is DataRowView)
                {
                    return ((DataRowView)Obj).Row;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Lookup order: the cached value, then a DataRow column, then the underlying Row of a
        /// DataRowView, then a reflected property.
        /// </summary>
        public object this[string dataMember]
        {
            get
            {
                object obj;
                if (_cache.TryGetValue(dataMember, out obj))
                {
                    return obj;
                }
                else if (Obj is DataRow)
                {
                    return ((DataRow)Obj)[dataMember];
                }
                else if ((Obj is DataRowView))
                {
                    return ((DataRowView)Obj).Row[dataMember];
                }
                else
                {
                    PropertyInfo propertyInfo = GetPropertyInfo(dataMember);
                    return propertyInfo.GetValue(Obj, null);
                }
            }

            set
            {
                // Dropping the cached entry makes the next read go to the source and see the new
                // value.
                if (_cache.ContainsKey(dataMember))
                {
                    _cache.Remove(dataMember);
                }

                if (Obj is DataRow)
                {
                    ((DataRow)Obj)[dataMember] = value;
                }
                else if (Obj is DataRowView)
                {
                    ((DataRowView)Obj).Row[dataMember] = value;
                }
                else
                {
                    Type t = Obj.GetType();
                    // For plain objects the value is set through reflection as a property of that
                    // name.
                    t.InvokeMember(dataMember, BindingFlags.SetProperty, null, Obj, new object[] { value });
                }
            }
        }
    }
}

/// <summary>
/// Ordered rows plus a dictionary from data key to row. Mutations go through List rather than
/// InnerList so that the CollectionBase hooks below keep the dictionary in step.
/// </summary>
public class DataListRowCollection : CollectionBase
{
    private DataList _list;
    /// <summary>
    /// Keys come from GetDataObjectKey. If two rows share a key, the later insert overwrites the
    /// entry, and removing either row deletes it.
    /// </summary>
    private Dictionary<object, DataListRow> _rowIndex = new Dictionary<object, DataListRow>();

    //
    // Constructor
    //
    public DataListRowCollection(DataList list)
    {
        _list = list;
    }

    //
    // Methods
    //
    internal bool Contains(DataListRow r)
    {
        return List.Contains(r);
    }

    internal void Add(DataListRow r)
    {
        List.Add(r);
    }

    internal void AddRange(DataListRow[] r)
    {
        foreach (DataListRow row in r)
        {
            List.Add(row);
        }
    }

    internal void AddRange(ArrayList rows)
    {
        foreach (DataListRow row in rows)
        {
            List.Add(row);
        }
    }

    internal void AddRange(DataListRowCollection rows)
    {
        foreach (DataListRow row in rows)
        {
            List.Add(row);
        }
    }


    internal void Remove(DataListRow r)
    {
        List.Remove(r);
    }

    /// <summary>
    /// Before the order flips, each row takes the ViewIndex reported by its mirror-image row.
    /// ViewIndex is computed from the list's Rows, so those values are read before any reordering
    /// here. The reversal uses InnerList, so no hooks fire, and the dictionary is unaffected
    /// because the set of rows is unchanged.
    /// </summary>
    internal void Reverse()
    {
        int reverseIndex = Count - 1;

        foreach (DataListRow row in InnerList)
        {
            row._viewIndex = this[reverseIndex--].ViewIndex;
        }

        InnerList.Reverse();
    }

    /// <summary>
    /// Uses the list's DataKeyFunction when one is set, and otherwise the item itself, so keys
    /// compare by the item's own equality.
    /// </summary>
    private object GetDataObjectKey(object dataObject)
    {
        if (_list.DataKeyFunction != null)
        {
            return _list.DataKeyFunction(dataObject);
        }
        return dataObject;
    }

    protected override void OnClearComplete()
    {
        base.OnClearComplete();
        _rowIndex.Clear();
    }

    protected override void OnInsertComplete(int index, Object value)
    {
        base.OnInsertComplete(index, value);
        DataListRow row = (DataListRow)value;
        // Every inserted row must have a Data object, or reading DataObject.Obj throws here.
        _rowIndex[GetDataObjectKey(row.DataObject.Obj)] = row;
    }

    protected override void OnRemoveComplete(int index, Object value)
    {
        base.OnRemoveComplete(index, value);
        DataListRow row = ((DataListRow)value);
        _rowIndex.Remove(GetDataObjectKey(row.DataObject.Obj));
    }

    protected override void OnSetComplete(int index, Object oldValue, Object newValue)
    {
        base.OnSetComplete(index, oldValue, newValue);
        DataListRow oldRow = ((DataListRow)oldValue);
        // A replaced row's key is removed before the new row's key is added.
        _rowIndex.Remove(GetDataObjectKey(oldRow.DataObject.Obj));

        DataListRow newRow = ((DataListRow)newValue);
        _rowIndex[GetDataObjectKey(newRow.DataObject.Obj)] = (DataListRow)newValue;
    }

    public int VisibleCount
    {
        get
        {
            int rows = 0;
            foreach (DataListRow row in InnerList)
            {
                if (row.Visible) rows++;
            }

            return rows;
        }
    }

    /// <summary>
    /// Same pairing as Reverse, limited to a range. With index 2 and count 3, positions 2, 3 and 4
    /// take the values from 4, 3 and 2.
    /// </summary>
    internal void Reverse(int index, int count)
    {
        int reverseIndex = index + count - 1;

        for (int i = index; i < index + count; i++)
        {
            this[i]._viewIndex = this[reverseIndex--].ViewIndex;
        }

        InnerList.Reverse(index, count);
    }

    internal void Insert(int index, DataListRow r)
    {
        List.Insert(index, r);
    }

    //
    // Properties
    //

    public DataListRow this[int index]
    {
        get { return ((DataListRow)InnerList[index]); }
    }

    public DataListRow this[object dataObject]
    {
        // The argument must be the key itself, meaning DataKeyFunction's result when one is set.
        // An absent key makes the Dictionary throw KeyNotFoundException.
        get { return _rowIndex[dataObject]; }
    }

    public DataListRow[] ToArray()
    {
        return (DataListRow[])InnerList.ToArray(typeof(DataListRow));
    }

    internal void SetRow(int index, DataListRow row)
    {
        // Goes through List so that OnSetComplete updates the key dictionary. Then the row's
        // _viewIndex is set to its collection index.
        List[index] = row;
        row._viewIndex = index;
    }

    internal int IndexOf(DataListRow row)
    {
        return InnerList.IndexOf(row);
    }

    /// <summary>
    /// Searches the inclusive range start to end. A non-negative result is the index of an equal
    /// row. A negative result is the bitwise complement of the insertion point. Without a sort
    /// column it returns ~(end + 1), which appends: start 0 and end 9 give ~10, which is -11.
    /// </summary>
    internal int GetInsertionIndex(int start, int end, DataListRow dataListRow, DataListColumn sortColumn, SortOrder sortOrder)
    {
        int index;
        if (sortColumn != null)
        {
            index = InnerList.BinarySearch(start, end - start + 1, dataListRow,
                                           new DataListRowComparer(sortColumn, sortOrder));
        }
        else
        {
            index = ~(end + 1);
        }
        return index;
    }

    private class DataListRowComparer : IComparer
    {
        private DataListColumn _sortColumn;
        private SortOrder _sortOrder;

        public DataListRowComparer(DataListColumn sortColumn, SortOrder sortOrder)
        {
            _sortColumn = sortColumn;
            _sortOrder = sortOrder;
        }

        public int Compare(Object o1, Object o2)
        {
            DataListRow r1 = (DataListRow)o1;
            Object d1 = r1.DataObject[_sortColumn.DataMember];
            DataListRow r2 = (DataListRow)o2;
            Object d2 = r2.DataObject[_sortColumn.DataMember];
            // Any order other than Ascending, None included, negates the column comparer's result.
            return (_sortOrder == SortOrder.Ascending ? 1 : -1) *
                _sortColumn.Comparer.Compare(d1, d2);
        }
    }
}

/// <summary>
/// The set of selected rows. Each change asks the list through OnSelectedRowsChanging and reports
/// through OnSelectedRowsChanged, except inside a BeginUpdate/EndUpdate batch.
/// </summary>
public class SelectedDataListRowCollection : CollectionBase
{
    private DataList _list;

    /// <summary>
    /// While true, changes are approved without asking the list and changed notifications are held
    /// back, so a batch yields at most one event, from EndUpdate.
    /// </summary>
    private bool _isUpdating;

    //
    // Constructor
    //
    internal SelectedDataListRowCollection(DataList list)
    {
        _list = list;
    }

    //
    // Methods
    //
    internal bool BeginUpdate()
    {
        // Returns false when the list refuses, and then no batch starts. Batches do not nest: the
        // first EndUpdate clears the flag.
        if (!OnSelectedRowsChanging())
        {
            return false;
        }

        _isUpdating = true;

        return true;
    }

    internal void EndUpdate(bool fireEvent)
    {
        // With fireEvent false the batch ends silently, which callers use when nothing actually
        // changed.
        _isUpdating = false;

        if (fireEvent)
        {
            OnSelectedRowsChanged();
        }
    }

    internal bool Contains(DataListRow r)
    {
        return InnerList.Contains(r);
    }

    internal void SelectAll()
    {
        if (_list.SelectionMode == SelectionMode.MultiExtended ||
            _list.SelectionMode == SelectionMode.MultiSimple)
        {
            // Replaces the selection with every visible row. Clear runs inside the batch, so its
            // change event is held back until EndUpdate. Rows go to InnerList directly, bypassing
            // Add's mode checks.
            if (OnSelectedRowsChanging())
            {
                BeginUpdate();
                Clear();
                foreach (DataListRow row in _list.Rows)
                {
                    if (row.Visible) InnerList.Add(row);
                }

                _list.Invalidate(true);

                EndUpdate(true);
            }
        }
    }

    internal void Add(DataListRow r)
    {
        if (!Contains(r) && _list.SelectionMode != SelectionMode.None)
        {
            // The outer batch state is saved, so an Add made inside an existing batch neither
            // starts nor ends one.
            bool updating = _isUpdating;
            if (!updating) BeginUpdate();
            // Single selection replaces the current row instead of adding to it.
            if (_list.SelectionMode == SelectionMode.One)
            {
                Clear();
            }
            InnerList.Add(r);
            InvalidateRow(r);

            if (!updating) EndUpdate(true);
        }
    }

    internal void AddRange(ICollection c)
    {
        if (_list.SelectionMode != SelectionMode.None)
        {
            if (_list.SelectionMode == SelectionMode.One)
            {
                IEnumerator enumerator = c.GetEnumerator();
                DataListRow lastRow = null;

                // Only the last row counts in single mode. An empty collection leaves the
                // selection unchanged.
                while (enumerator.MoveNext())
                {
                    lastRow = (DataListRow)enumerator.Current;
                }

                if (lastRow != null && OnSelectedRowsChanging())
                {
                    bool updating = _isUpdating;
                    if (!updating) BeginUpdate();
                    Clear();
                    Add(lastRow);
                    if (!updating) EndUpdate(true);
                }
            }
            else
            {
                if (OnSelectedRowsChanging())
                {
                    InnerList.AddRange(c);
                    InvalidateRows(c);
                    OnSelectedRowsChanged();
                }
            }
        }
    }

    internal void AddRange(DataListRow[] r)
    {
        if (_list.SelectionMode != SelectionMode.None)
        {
            if (_list.SelectionMode == SelectionMode.One)
            {
                if (r.Length > 0 && OnSelectedRowsChanging())
                {
                    bool updating = _isUpdating;
                    if (!updating) BeginUpdate();
                    Clear();
                    // Same rule as the ICollection overload: the last element wins in single mode.
                    Add(r[r.Length - 1]);
                    if (!updating) EndUpdate(true);
                }
            }
            else
            {
                if (OnSelectedRowsChanging())
                {
                    InnerList.AddRange(r);
                    InvalidateRows(r);
                    OnSelectedRowsChanged();
                }
            }
        }
    }

    internal void Remove(DataListRow r)
    {
        if (OnSelectedRowsChanging())
        {
            // Needs approval from the list first. If refused, the row stays selected.
            InnerList.Remove(r);
            InvalidateRow(r);
            OnSelectedRowsChanged();
        }
    }

    //
    // Properties

    public DataListRow this[int index]
    {
        get { return ((DataListRow)InnerList[index]); }
    }

    protected override void OnClear()
    {
        base.OnClear();
        // The cleared rows may be anywhere, so the whole body is repainted rather than each row's
        // bounds.
        InvalidateRows();
    }

    protected override void OnClearComplete()
    {
        base.OnClearComplete();
        // Held back during a batch, like every changed notification.
        OnSelectedRowsChanged();
    }

    private void InvalidateRow(DataListRow r)
    {
        Rectangle bounds = _list.Body.GetRowBounds(r.ViewIndex);
        // Row bounds are shifted by AutoScrollPosition to get control coordinates. The strip runs
        // from the scroll origin, spans the required width and is one RowHeight tall.
        _list.Body.Invalidate(new Rectangle(_list.Body.AutoScrollPosition.X,
            bounds.Y + _list.Body.AutoScrollPosition.Y,
            _list.Body.GetRequiredWidth(),
            _list.RowHeight), true);
    }

    private void InvalidateRows(ICollection coll)
    {
        Region rowCollRegion = null;
        foreach (DataListRow r in coll)
        {
            if (rowCollRegion == null)
            {
                // All row bounds are merged into one Region, so the body gets a single
                // invalidation. An empty collection invalidates nothing.
                rowCollRegion = new Region(_list.Body.GetRowBounds(r.ViewIndex));
            }
            else
            {
                rowCollRegion.Union(_list.Body.GetRowBounds(r.ViewIndex));
            }
        }

        if (rowCollRegion != null)
        {
            rowCollRegion.Translate(_list.Body.AutoScrollPosition.X, _list.Body.AutoScrollPosition.Y);
            _list.Body.Invalidate(rowCollRegion, true);
            // The Region is disposed once Invalidate returns, because it holds a GDI+ resource.
            rowCollRegion.Dispose();
        }
    }

    private void InvalidateRows()
    {
        _list.Body.Invalidate();
    }

    private void OnSelectedRowsChanged()
    {
        if (!_isUpdating)
        {
            _list.OnSelectedRowsChanged();
        }
    }

    public bool OnSelectedRowsChanging()
    {
        // Inside a batch this always approves. Otherwise the list decides.
        return _isUpdating || _list.OnSelectedRowsChanging();
    }
}

/// <summary>
/// Rows sharing one value of the group column. The group's Expanded state decides whether its
/// member rows are visible.
/// </summary>
public class DataListGroup
{
    private DataList _list;
    private DataListRowCollection _rows;
    internal int _viewIndex;
    internal object _value;
    private bool _expanded = true;

    //
    // Constructor
    //
    internal DataListGroup(DataList list, int viewIndex)
    {
        _list = list;
        _viewIndex = viewIndex;
        _rows = new DataListRowCollection(list);
    }

    //
    // Properties
    //

    public DataList List
    {
        get { return _list; }
    }

    public int ViewIndex
    {
        get { return _viewIndex; }
    }

    public DataListRowCollection Rows
    {
        get { return _rows; }
    }

    public object Value
    {
        get { return _value; }
    }

    public bool Expanded
    {
        get { return _expanded; }
        set
        {
            if (_expanded != value)
            {
                _expanded = value;
                // Editing is finished before rows can become hidden.
                _list.FinishEditing();

                // Batched, so deselecting several rows yields at most one change event, and only
                // if a row was actually deselected.
                _list.SelectedRows.BeginUpdate();

                bool selectionChanged = false;
                foreach (DataListRow row in Rows)
                {
                    if (!_expanded && row.Expanded)
                    {
                        // Collapsing the group also collapses each expanded member, hiding its
                        // child rows too.
                        row.Expanded = false;
                    }

                    row._visible = _expanded;
                    if (!row._visible)
                    {
                        if (row.Selected)
                        {
                            row.Selected = false;
                            selectionChanged = true;
                        }
                        if (_list.FocusedRow == row)
                        {
                            _list.FocusedRow = null;
                        }
                    }
                }
                _list.SelectedRows.EndUpdate(selectionChanged);
            }

            // These run on every set, including one that leaves the value unchanged.
            _list.Body.UpdateAutoScrollMinSize();
            _list.Invalidate(true);
        }
    }

    public DataListRowCollection VisibleRows
    {
        get
        {
            DataListRowCollection visibleRows = new DataListRowCollection(_list);
            // A collapsed group yields an empty collection.
            if (!Expanded)
            {
                return visibleRows;
            }

            foreach (DataListRow row in Rows)
            {
                // Each member row is included without checking Visible, followed by its visible
                // descendants in pre-order.
                visibleRows.Add(row);
                visibleRows.AddRange(row.VisibleChildRows);
            }

            return visibleRows;
        }
    }
}

/// <summary>
/// A plain list of groups with no key index and no change notifications.
/// </summary>
public class DataListGroupCollection : CollectionBase
{
    private DataList _list;

    //
    // Constructor
    //
    public DataListGroupCollection(DataList list)
    {
        _list = list;
    }

    //
    // Methods
    //
    internal bool Contains(DataListGroup g)
    {
        return InnerList.Contains(g);
    }

    internal void Add(DataListGroup g)
    {
        InnerList.Add(g);
    }

    internal void AddRange(DataListGroup[] g)
    {
        InnerList.AddRange(g);
    }

    internal void Remove(DataListGroup g)
    {
        InnerList.Remove(g);
    }

    public void Insert(int index, DataListGroup g)
    {
        InnerList.Insert(index, g);
    }

    //
    // Properties
    //

    public DataListGroup this[int index]
    {
        get { return ((DataListGroup)InnerList[index]); }
    }

    public DataListGroup FindGroupForValue(object data)
    {
        foreach (DataListGroup group in InnerList)
        {
            // Uses the group column's comparer, so equality is whatever that comparer treats as 0.
            // The first match wins, and null means no group holds the value. GroupColumn must be
            // set.
            if (_list.GroupColumn.Comparer.Compare(group.Value, data) == 0)
            {
                return group;
            }
        }

        return null;
    }
}

/// <summary>
/// Maps values to images with two parallel arrays: the value at index i selects the image at index
/// i. It never supplies an icon.
/// </summary>
public class EnumImageProvider : ICellImageProvider
{
    private object[] _values;
    private Image[] _images;

    public EnumImageProvider(object[] values, Image[] images)
    {
        _values = values;
        _images = images;
    }

    public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
    {
        icon = null;

        for (int i = 0; i < _values.Length; i++)
        {
            // The first equal value wins. Example: with values {Low, High} and images {a, b}, High
            // yields b. A value with no match yields a null image.
            if (_values[i].Equals(data))
            {
                image = _images[i];
                return;
            }
        }
        image = null;
    }
}

}
