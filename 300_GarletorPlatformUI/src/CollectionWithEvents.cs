/*
 * Keeps an untyped list and raises ListChanged for each add, insert, replace, remove and clear, so
 * binding consumers can follow its contents. The public mutators work on InnerList directly and
 * then call the matching On…Complete override, which turns the change into a ListChangedEventArgs.
 * The inherited Clear and RemoveAt reach the same overrides through CollectionBase. Through
 * IBindingList, editing and removing are reported as allowed, while adding new items, sorting and
 * searching are not supported.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ComponentModel = System.ComponentModel;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// IBindingList extends IList and is listed again here, so IList calls on this object bind to
	/// the public members below rather than to CollectionBase's explicit ones.
	/// </summary>
	public class CollectionWithEvents : CollectionBase, IBindingList
	{
		private ListChangedEventHandler onListChanged;
		private readonly ListChangedEventArgs resetEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);

		public CollectionWithEvents() : base()
		{
		}

		public object this[int index]
		{
			get
			{
				return InnerList[index];
			}
			set
			{
				// Replacing an item reports ItemChanged at its index. CollectionBase's OnSet and
				// OnValidate hooks are not called.
				object oldValue = InnerList[index];
				InnerList[index] = value;
				OnSetComplete(index, oldValue, value);
			}
		}

		public int Add(object value)
		{
			// The ItemAdded index is the position InnerList.Add returned, which is the Count
			// before the add.
			int retVal = InnerList.Add(value);
			OnInsertComplete(retVal, value);
			return retVal;
		}

		public void Insert(int index, object value)
		{
			InnerList.Insert(index, value);
			OnInsertComplete(index, value);
		}

		public void AddRange(IEnumerable value)
		{
			// Raises one ItemAdded per element rather than a single Reset.
			foreach (object val in value)
			{
				Add(val);
			}
		}

		public void Remove(object value)
		{
			int index;
			index = InnerList.IndexOf(value);
			// Only the first equal item is removed. An absent value is ignored and raises no
			// event.
			if (index != -1)
			{
				InnerList.RemoveAt(index);
				OnRemoveComplete(index, value);
			}
		}

		public bool Contains(object value)
		{
			return (InnerList.Contains(value));
		}

		public int IndexOf(object value)
		{
			return (InnerList.IndexOf(value));
		}

		protected virtual void OnListChanged(System.ComponentModel.ListChangedEventArgs ev)
		{
			if (onListChanged != null)
			{
				onListChanged(this, ev);
			}
		}

		protected override void OnClearComplete()
		{
			// Every clear reuses the same Reset event, with index -1.
			OnListChanged(resetEvent);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnListChanged(new System.ComponentModel.ListChangedEventArgs(ListChangedType.ItemChanged, index));
		}

		#region IBindingList implementation

		bool IBindingList.AllowEdit
		{
			get { return true; }
		}

		bool IBindingList.AllowNew
		{
			get { return false; }
		}

		bool IBindingList.AllowRemove
		{
			get { return true; }
		}

		bool IBindingList.SupportsChangeNotification
		{
			get { return true; }
		}

		bool IBindingList.SupportsSearching
		{
			get { return false; }
		}

		bool IBindingList.SupportsSorting
		{
			get { return false; }
		}

		public event ListChangedEventHandler ListChanged
		{
			add
			{
				onListChanged += value;
			}
			remove
			{
				onListChanged -= value;
			}
		}

		/// <summary>
		/// AddNew and the sorting and index members throw. AllowNew and the Supports flags above
		/// tell consumers not to call them.
		/// </summary>
		object IBindingList.AddNew()
		{
			throw new NotSupportedException();
		}

		bool IBindingList.IsSorted
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		ListSortDirection IBindingList.SortDirection
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort()
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
