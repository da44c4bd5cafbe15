// Stand-in for Infragistics' Infragistics.Win.ValueList, ValueListItem and their collections: the list of
// values a combo box or grid cell offers, each a data value with the text shown for it.
using System;
using System.Linq;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum ValueListSortStyle { None, Ascending }

	public class ValueListItem
	{
		private string _displayText;

		public ValueListItem()
		{
		}

		public ValueListItem(object dataValue)
		{
			DataValue = dataValue;
		}

		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			_displayText = displayText;
		}

		public object DataValue { get; set; }

		/// <summary>The text shown for the item; the data value's text when none is set.</summary>
		public string DisplayText
		{
			get { return _displayText ?? DataValue?.ToString(); }
			set { _displayText = value; }
		}

		public object Tag { get; set; }

		private Appearance _appearance;

		public Appearance Appearance => _appearance ?? (_appearance = new Appearance());

		public override string ToString() => DisplayText;
	}

	public class ValueListItemsCollection : KeyedSubObjectsCollectionBase
	{
		public ValueListItem this[int index] => (ValueListItem)GetItem(index);

		public ValueListItem[] All => List.Cast<ValueListItem>().ToArray();

		public int Add(ValueListItem item) => InternalAdd(item);

		/// <summary>Adds an item with the data value, shown as its text.</summary>
		public ValueListItem Add(object dataValue)
		{
			var item = dataValue as ValueListItem ?? new ValueListItem(dataValue);
			InternalAdd(item);
			return item;
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			var item = new ValueListItem(dataValue, displayText);
			InternalAdd(item);
			return item;
		}

		public void Remove(ValueListItem item) => InternalRemove(item);

		public void Clear() => InternalClear();
	}

	public class ValueList : KeyedSubObjectBase
	{
		public ValueList()
		{
		}

		public ValueList(string key) : base(key)
		{
		}

		public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();

		public ValueListSortStyle SortStyle { get; set; }

		/// <summary>The first item whose data value equals the given one; null when none does.</summary>
		public ValueListItem FindByDataValue(object dataValue)
		{
			return ValueListItems.All.FirstOrDefault(item => Equals(item.DataValue, dataValue));
		}
	}

	public class ValueListsCollection : KeyedSubObjectsCollectionBase
	{
		public ValueList this[int index] => (ValueList)GetItem(index);

		public ValueList this[string key] => (ValueList)GetItem(key);

		public ValueList Add(string key)
		{
			var list = new ValueList(key);
			InternalAdd(list);
			return list;
		}
	}
}
