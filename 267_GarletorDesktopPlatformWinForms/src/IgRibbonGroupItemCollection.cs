/*
 * Adapts a RibbonTab's group collection to INativeCommandBarItemCollection, so command bar code
 * can add, insert, find and remove RibbonGroup objects by position. Every member that takes an
 * object casts it to RibbonGroup, so any other type throws InvalidCastException. NativeCommandBar
 * returns the tab itself, which IgRibbonGroup.Create casts back to reach the groups.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
	internal class IgRibbonGroupItemCollection : INativeCommandBarItemCollection
	{
		private readonly RibbonTab _tab;
		private readonly RibbonGroupCollection _groups;

		public IgRibbonGroupItemCollection(RibbonTab tab)
		{
			_tab=tab;
			_groups=tab.Groups;
		}

		#region Implementation of IList

		public int Add(object value)
		{
			RibbonGroup group = (RibbonGroup)value;
			_groups.Add(group);
			// Reports the appended position as Count minus one.
			return _groups.Count-1;
		}

		public void Clear()
		{
			_groups.Clear();
		}

		public bool Contains(object value)
		{
			RibbonGroup group = (RibbonGroup)value;
			// Membership is tested by Key, so a different group object with the same key counts as
			// contained.
			return (_groups.IndexOf(group.Key)==-1) ? false : true;
		}

		public int IndexOf(object value)
		{
			RibbonGroup group = (RibbonGroup)value;
			return _groups.IndexOf(group.Key);
		}

		public void Insert(int index, object value)
		{
			RibbonGroup group = (RibbonGroup)value;
			_groups.Insert(index,group);
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Remove(object value)
		{
			RibbonGroup group = (RibbonGroup)value;
			_groups.Remove(group);
		}

		public void RemoveAt(int index)
		{
			_groups.RemoveAt(index);
		}

		public object this[int index]
		{
			get { return _groups[index]; }
			// Replacing a group by index is not supported; use RemoveAt followed by Insert
			// instead.
			set { throw new InvalidOperationException(); }
		}

		#endregion

		#region Implementation of ICollection

		public void CopyTo(Array array, int index)
		{
			_groups.CopyTo(array,index);
		}

		public int Count
		{
			get { return _groups.Count; }
		}

		public bool IsSynchronized
		{
			get { return _groups.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return _groups.SyncRoot; }
		}

		#endregion

		#region Implementation of IEnumerable

		public IEnumerator GetEnumerator()
		{
			return ((IEnumerable) _groups).GetEnumerator();
		}

		#endregion

		#region Implementation of INativeCommandBarItemCollection

		public object NativeCommandBar
		{
			get { return _tab; }
		}

		#endregion

		#region Internal Properties

		internal RibbonGroupCollection Groups
		{
			get { return _groups; }
		}

		#endregion
	}
}
