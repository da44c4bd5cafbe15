/*
 * Every change builds a new List<T> under a lock and swaps it into _items, so reads take no lock
 * and run over whichever list was current when they started, untouched by later changes. After the
 * lock is released, each change raises CollectionChanged with its action and index, then
 * PropertyChanged for Count and the indexer. The object-typed IList members cast and call the
 * typed ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Garletor.Desktop.Platform.WPFTools.Collections
{
	/// <summary>
	/// A list that views bind to and that threads can read while another changes it: each change replaces the
	/// list with a changed copy (readers go on over the list they took) and tells the views.
	/// </summary>
	public class ObservableImmutableList<T> : IReadOnlyList<T>, ICollection<T>, IList, INotifyCollectionChanged, INotifyPropertyChanged
	{
		private readonly object _lock = new object();
		/// <summary>
		/// This list is replaced as a whole on each change and never changed in place once
		/// published, which is what lets reads skip the lock.
		/// </summary>
		private List<T> _items = new List<T>();

		public ObservableImmutableList()
		{
		}

		public ObservableImmutableList(IEnumerable<T> items)
		{
			// Copies the items, so later changes to the source sequence do not reach this list.
			_items = new List<T>(items);
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public int Count => _items.Count;

		public T this[int index] => _items[index];

		public void Add(T item)
		{
			int index;
			lock (_lock)
			{
				// The new item's index is the old count: with three items, it is added at index 3.
				index = _items.Count;
				_items = new List<T>(_items) { item };
			}
			OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
		}

		/// <summary>
		/// Adds the item made from the list as it is.
		/// </summary>
		public void DoAdd(Func<IReadOnlyList<T>, T> valueProvider)
		{
			// The provider runs before the lock is taken, so another change can land between its
			// reading the list and the add.
			Add(valueProvider(this));
		}

		/// <summary>
		/// Adds the items made from the list as it is, at once (the views are told to read the list again).
		/// </summary>
		public void DoAddRange(Func<IReadOnlyList<T>, IEnumerable<T>> valueProvider)
		{
			lock (_lock)
			{
				// The provider runs inside the lock and sees the list as it is; ToList enumerates
				// its result before the new list is kept.
				_items = _items.Concat(valueProvider(this).ToList()).ToList();
			}
			OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public bool Remove(T item)
		{
			int index;
			lock (_lock)
			{
				index = _items.IndexOf(item);
				if (index < 0)
				{
					// Nothing is copied and no event is raised when the item is absent; items are
					// matched with the default equality comparer.
					return false;
				}
				var items = new List<T>(_items);
				items.RemoveAt(index);
				_items = items;
			}
			OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
			return true;
		}

		public void Clear()
		{
			lock (_lock)
			{
				_items = new List<T>();
			}
			OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public bool Contains(T item)
		{
			return _items.Contains(item);
		}

		public int IndexOf(T item)
		{
			return _items.IndexOf(item);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		bool ICollection<T>.IsReadOnly => false;

		bool IList.IsFixedSize => false;

		bool IList.IsReadOnly => false;

		bool ICollection.IsSynchronized => true;

		/// <summary>
		/// Code that locks SyncRoot holds the same lock the changes take, so no change is published
		/// meanwhile.
		/// </summary>
		object ICollection.SyncRoot => _lock;

		object IList.this[int index]
		{
			get => _items[index];
			set
			{
				T old;
				lock (_lock)
				{
					old = _items[index];
					// An index out of range throws before _items is replaced, leaving the list and
					// its views unchanged.
					_items = new List<T>(_items) { [index] = (T)value };
				}
				OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old, index));
			}
		}

		int IList.Add(object value)
		{
			Add((T)value);
			return Count - 1;
		}

		bool IList.Contains(object value)
		{
			return value is T item && Contains(item);
		}

		int IList.IndexOf(object value)
		{
			return value is T item ? IndexOf(item) : -1;
		}

		void IList.Insert(int index, object value)
		{
			lock (_lock)
			{
				var items = new List<T>(_items);
				items.Insert(index, (T)value);
				_items = items;
			}
			OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, index));
		}

		void IList.Remove(object value)
		{
			if (value is T item)
			{
				Remove(item);
			}
		}

		void IList.RemoveAt(int index)
		{
			var item = _items[index];
			Remove(item);
		}

		void ICollection.CopyTo(System.Array array, int index)
		{
			((ICollection)_items).CopyTo(array, index);
		}

		private void OnChanged(NotifyCollectionChangedEventArgs e)
		{
			CollectionChanged?.Invoke(this, e);
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
			// "Item[]" is the property name WPF bindings use to refresh indexer paths.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
		}
	}
}
