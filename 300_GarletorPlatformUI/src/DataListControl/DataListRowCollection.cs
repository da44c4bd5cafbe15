/*
 * Keeps a DataList's rows in display order and, alongside, a dictionary from each row's data key
 * to the row, so rows can be found by their bound object. Adds, inserts and removes go through
 * CollectionBase.List, whose completion hooks keep the dictionary in step; Reverse works on
 * InnerList, which skips the hooks but leaves every key unchanged. A key is the value
 * DataKeyFunction returns, or the data object itself when no function is set. GetInsertionIndex
 * finds where a new row belongs in a sorted range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataListRowCollection : CollectionBase
	{
        /// <summary>
        /// Maps each row's data key to its row; with duplicate keys the row inserted last replaces
        /// the earlier entry.
        /// </summary>
        private readonly Dictionary<object, DataListRow> _rowIndex;

        public DataListRowCollection(DataList list)
		{
            _rowIndex = new Dictionary<object, DataListRow>();
			_list = list;
		}

		internal void Add(DataListRow r)
		{
			this.List.Add(r);
		}
		
		internal void AddRange(DataListRow[] r)
		{			
			foreach(DataListRow item in r)
			{
				this.List.Add(item);
			}
		}

		internal void AddRange(ArrayList rows)
		{
			foreach(DataListRow item in rows)
			{
				this.List.Add(item);
			}
		}

		internal void AddRange(DataListRowCollection rows)
		{		
			foreach(DataListRow item in rows)
			{
				this.List.Add(item);
			}
		}

		internal void Remove(DataListRow r)
		{
			this.List.Remove(r);
		}
		
		internal void Reverse()
		{
			this.InnerList.Reverse();
		}

        /// <summary>
        /// DataKeyFunction is read on each call, so changing it while rows are held leaves older
        /// entries under their old keys.
        /// </summary>
        private object GetDataObjectKey(object dataObject)
        {
            if (_list.DataKeyFunction == null) return dataObject;
            return _list.DataKeyFunction(dataObject);
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            _rowIndex.Clear();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            var row = (DataListRow) value;
            _rowIndex[GetDataObjectKey(row.DataObject.Obj)] = row;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            var row = (DataListRow)value;
            _rowIndex.Remove(GetDataObjectKey(row.DataObject.Obj));
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);

            var oldRow = (DataListRow)oldValue;
            _rowIndex.Remove(GetDataObjectKey(oldRow.DataObject.Obj));

            var newRow = (DataListRow)newValue;
            _rowIndex[GetDataObjectKey(newRow.DataObject.Obj)] = newRow;
        }

        /// <summary>
        /// Counted afresh on each read by walking every row.
        /// </summary>
        public int VisibleCount
		{
		    get
		    {
		        var count = 0;
		        foreach(var row in InnerList)
		        {
		            if(((DataListRow) row).Visible)
		                count++;
		        }
		        return count;
		    }
		}

		internal void Reverse(int index, int count)
		{
			this.InnerList.Reverse(index, count);
		}

		internal void Insert(int index, DataListRow r)
		{
			this.List.Insert(index, r);
		}
		
		public DataListRow this[int index] => (DataListRow) this.InnerList[index];

	    /// <summary>
	    /// Looks the argument up directly, so when DataKeyFunction is set the caller must pass the
	    /// key, not the object; an absent key throws KeyNotFoundException.
	    /// </summary>
	    public DataListRow this[object dataObject] => _rowIndex[dataObject];

	    public DataListRow[] ToArray()
		{
			return (DataListRow[]) this.InnerList.ToArray(typeof(DataListRow));
		}
		
		internal int IndexOf(DataListRow row)
		{
			return this.InnerList.IndexOf(row);
		}

		#region DataListRowComparer
		private class DataListRowComparer : IComparer
		{
			private readonly DataListColumn _sortColumn;
			private readonly SortOrder _sortOrder;

			public DataListRowComparer(DataListColumn sortColumn, SortOrder sortOrder)
			{
				_sortColumn = sortColumn;
				_sortOrder = sortOrder;
			}

			public int Compare(object o1, object o2)
			{
				var val1 = ((DataListRow)o1).DataObject[_sortColumn.DataMember];
				var val2 = ((DataListRow)o2).DataObject[_sortColumn.DataMember];

				// Descending order negates the column comparer's result, reversing the sort.
				var sortOrder = _sortOrder == SortOrder.Ascending ? 1 : -1;
				return sortOrder * _sortColumn.Comparer.Compare(val1, val2);
			}
		}
		#endregion
		
		/// <summary>
		/// Searches the inclusive range start..end; BinarySearch returns a match's index, or the
		/// complement of the next larger row's index when there is no match.
		/// </summary>
		internal int GetInsertionIndex(int start, int end, DataListRow dataListRow, DataListColumn sortColumn, SortOrder sortOrder)
		{
			// Search for the Index to Insert
			if(sortColumn != null)
			{
				return this.InnerList.BinarySearch(start, end - start + 1, dataListRow, new DataListRowComparer(sortColumn, sortOrder));
			}
			else
			{
				// Return
				return ~(end + 1);
			}
		}
	}
}
