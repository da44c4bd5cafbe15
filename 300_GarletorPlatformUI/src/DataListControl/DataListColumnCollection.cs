#region

using System;
using System.Collections;

#endregion

// ReSharper disable once CheckNamespace

namespace Garletor.Platform.UI.DataListControl
{
	#region --- Public Class ---

	/// <summary>
	///     Collection of DataListColumn
	/// </summary>
	public partial class DataListColumnCollection : CollectionBase
	{
		#region --- Constructor(s) ---

		internal DataListColumnCollection(DataList list)
		{
			_list = list;
		}

		#endregion

		#region --- Public Methods ---

		/// <summary>
		///     Adds a column to the collection
		/// </summary>
		/// <param name="c">The DataListColumn to be added to collection</param>
		public void Add(DataListColumn c)
		{
			// Adding goes through InnerList, so CollectionBase hooks don't run; OnChanged below
			// notifies the list instead.
			this.InnerList.Add(c);
			c.List = _list;
			// Only a single Add sizes the new column; AddRange and Insert leave widths alone.
			if(_list.AutoSizeColumns)
			{
				c.UpdateWidth();
			}

			OnChanged();
		}

		/// <summary>
		///     Adds several columns to the collection
		/// </summary>
		/// <param name="c">The DataListColumns to be added to collection</param>
		public void AddRange(DataListColumn [] c)
		{
			// All columns are appended before any gets its List, and the list is notified once for
			// the whole batch.
			this.InnerList.AddRange(c);
			foreach(DataListColumn column in c)
			{
				column.List = _list;
			}
			OnChanged();
		}

		/// <summary>
		///     Removes a column from the collection
		/// </summary>
		/// <param name="c">The DataListColumn to be removed from the collection</param>
		public void Remove(DataListColumn c)
		{
			this.InnerList.Remove(c);
			// Detach the column from the list even if it was not in the collection.
			c.List = null;
			OnChanged();
		}

		/// <summary>
		///     Insert a new column in the Specified Location
		/// </summary>
		/// <param name="index">The index where the new column is to be inserted</param>
		/// <param name="c">The DataListColumn to be inserted in the collection</param>
		public void Insert(int index, DataListColumn c)
		{
			this.InnerList.Insert(index, c);
			c.List = _list;
			OnChanged();
		}
		
		/// <summary>
		///     Moves a column to another location
		/// </summary>
		/// <param name="fromIndex">The current index of the column</param>
		/// <param name="toIndex">The index the column is moved in front of</param>
		public void Move(int fromIndex, int toIndex)
		{
			DataListColumn column = this[fromIndex];
			// Remove the original
			InnerList.RemoveAt(fromIndex);

			// toIndex counts positions before the removal. Moving 1 to 4 with five columns puts
			// the column at index 3 after removal, just in front of the one that was at 4.
			if(fromIndex > toIndex)
			{
				InnerList.Insert(toIndex, column);
			}
			else
			{
				// A toIndex equal to fromIndex inserts one slot earlier, so the column moves back
				// one place; the first column stays where it is.
				InnerList.Insert(Math.Max(0, toIndex - 1), column);
			}
			OnChanged();
		}

		/// <summary>
		///     Index of a particular column in the collection.
		/// </summary>
		/// <param name="col">The DataListColumn  </param>
		/// <returns>The index of the column</returns>
		public int IndexOf(DataListColumn col)
		{
			return this.InnerList.IndexOf(col);
		}

		#endregion

		#region --- Public Properties ---

		/// <summary>
		///     Get the Item at a particular index
		/// </summary>
		public DataListColumn this[int index] => (DataListColumn) this.InnerList[index];

		#endregion

		#region --- Protected Methods ---

		/// <summary>
		///     Notifies the list that its columns have changed
		/// </summary>
		protected virtual void OnChanged()
		{
			// Every public change ends here, so the list gets one notice per call.
			_list.CallOnColumnsChanged();
		}
		#endregion
	}

	#endregion
}
