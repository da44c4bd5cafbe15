// Stand-in for Infragistics' Infragistics.Shared.KeyedSubObjectsCollectionBase: an ordered collection whose
// items may be found by their key, the base of the controls' typed collections.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	public abstract class KeyedSubObjectsCollectionBase : ICollection
	{
		private readonly List<object> _items = new List<object>();

		protected IList<object> List => _items;

		public int Count => _items.Count;

		public bool IsSynchronized => false;

		public object SyncRoot => this;

		public bool Exists(string key) => IndexOf(key) >= 0;

		/// <summary>
		/// Keys are matched case-sensitively here, unlike the library, which ignores case when
		/// finding an item by key.
		/// </summary>
		public int IndexOf(string key)
		{
			for (var i = 0; i < _items.Count; i++)
			{
				if (_items[i] is KeyedSubObjectBase keyed && string.Equals(keyed.Key, key, StringComparison.Ordinal))
					return i;
			}
			return -1;
		}

		public int IndexOf(object item) => _items.IndexOf(item);

		public bool Contains(object item) => _items.Contains(item);

		public void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);

		public IEnumerator GetEnumerator() => _items.GetEnumerator();

		protected object GetItem(int index) => _items[index];

		/// <summary>The item with the key; a missing key throws as an index out of range does.</summary>
		protected object GetItem(string key)
		{
			var index = IndexOf(key);
			if (index < 0)
				throw new ArgumentException("Key not found: " + key, nameof(key));
			return _items[index];
		}

		/// <summary>
		/// Adding here checks no key; the library rejects a duplicate or empty key unless
		/// AllowDuplicateKeys or AllowEmptyKeys permits it.
		/// </summary>
		protected virtual int InternalAdd(object item)
		{
			_items.Add(item);
			OnItemAdded(item);
			return _items.Count - 1;
		}

		protected virtual void InternalInsert(int index, object item)
		{
			_items.Insert(index, item);
			OnItemAdded(item);
		}

		protected virtual void InternalRemove(object item)
		{
			if (_items.Remove(item))
				OnItemRemoved(item);
		}

		protected void InternalRemoveAt(int index)
		{
			var item = _items[index];
			_items.RemoveAt(index);
			OnItemRemoved(item);
		}

		protected virtual void InternalClear()
		{
			var removed = _items.ToArray();
			_items.Clear();
			foreach (var item in removed)
				OnItemRemoved(item);
		}

		protected virtual void OnItemAdded(object item)
		{
		}

		protected virtual void OnItemRemoved(object item)
		{
		}
	}
}
