// Stand-in for Infragistics' Infragistics.Win.UltraWinDataSource.UltraDataRow and UltraDataRowsCollection:
// the rows of a band, holding a value per column and their child rows per child band. The collection is
// the bindable list of its band: it describes the columns and child bands and reports its changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataRow
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		private readonly Dictionary<UltraDataBand, UltraDataRowsCollection> _childRows = new Dictionary<UltraDataBand, UltraDataRowsCollection>();

		internal UltraDataRow(UltraDataRowsCollection parentCollection)
		{
			ParentCollection = parentCollection;
		}

		internal UltraDataRowsCollection ParentCollection { get; }

		public UltraDataBand Band => ParentCollection.Band;

		public UltraDataRow ParentRow => ParentCollection.ParentRow;

		public object Tag { get; set; }

		public int Index => ParentCollection.IndexOf(this);

		/// <summary>The value of the column; a column never set gives its default value.</summary>
		public object this[string columnKey]
		{
			get
			{
				if (_values.TryGetValue(columnKey, out var value))
					return value;
				return Band.Columns.Exists(columnKey) ? Band.Columns[columnKey].DefaultValue : null;
			}
			set
			{
				if (!Band.Columns.Exists(columnKey))
					throw new ArgumentException("No column has the key " + columnKey, nameof(columnKey));
				_values[columnKey] = value;
				ParentCollection.NotifyItemChanged(this);
			}
		}

		public object this[int columnIndex]
		{
			get { return this[Band.Columns[columnIndex].Key]; }
			set { this[Band.Columns[columnIndex].Key] = value; }
		}

		public object this[UltraDataColumn column]
		{
			get { return this[column.Key]; }
			set { this[column.Key] = value; }
		}

		public object GetCellValue(UltraDataColumn column) => this[column.Key];

		public void SetCellValue(UltraDataColumn column, object value) => this[column.Key] = value;

		public UltraDataRowsCollection GetChildRows(int childBandIndex) => GetChildRows(Band.ChildBands[childBandIndex]);

		public UltraDataRowsCollection GetChildRows(string childBandKey) => GetChildRows(Band.ChildBands[childBandKey]);

		public UltraDataRowsCollection GetChildRows(UltraDataBand childBand)
		{
			if (!_childRows.TryGetValue(childBand, out var rows))
				_childRows[childBand] = rows = new UltraDataRowsCollection(ParentCollection.DataSource, childBand, this);
			return rows;
		}

		internal void SetValues(object[] values)
		{
			for (var i = 0; i < values.Length && i < Band.Columns.Count; i++)
				_values[Band.Columns[i].Key] = values[i];
		}
	}

	public class UltraDataRowsCollection : IBindingList, ITypedList
	{
		private readonly List<UltraDataRow> _rows = new List<UltraDataRow>();

		internal UltraDataRowsCollection(UltraDataSource dataSource, UltraDataBand band, UltraDataRow parentRow)
		{
			DataSource = dataSource;
			Band = band;
			ParentRow = parentRow;
		}

		internal UltraDataSource DataSource { get; }

		public UltraDataBand Band { get; }

		public UltraDataRow ParentRow { get; }

		public int Count => _rows.Count;

		public UltraDataRow this[int index] => _rows[index];

		public UltraDataRow Add() => Add(new object[0]);

		public UltraDataRow Add(object[] values)
		{
			var row = new UltraDataRow(this);
			row.SetValues(values);
			_rows.Add(row);
			Notify(new ListChangedEventArgs(ListChangedType.ItemAdded, _rows.Count - 1));
			return row;
		}

		public UltraDataRow Insert(int index, object[] values)
		{
			var row = new UltraDataRow(this);
			row.SetValues(values);
			_rows.Insert(index, row);
			Notify(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			return row;
		}

		public void Remove(UltraDataRow row)
		{
			var index = _rows.IndexOf(row);
			if (index >= 0)
				RemoveAt(index);
		}

		public void RemoveAt(int index)
		{
			_rows.RemoveAt(index);
			Notify(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		public void Clear()
		{
			_rows.Clear();
			NotifyReset();
		}

		public int IndexOf(UltraDataRow row) => _rows.IndexOf(row);

		public IEnumerator GetEnumerator() => _rows.GetEnumerator();

		public event ListChangedEventHandler ListChanged;

		internal void NotifyReset() => Notify(new ListChangedEventArgs(ListChangedType.Reset, -1));

		internal void NotifySchemaChanged() => Notify(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));

		internal void NotifyItemChanged(UltraDataRow row) => Notify(new ListChangedEventArgs(ListChangedType.ItemChanged, _rows.IndexOf(row)));

		private void Notify(ListChangedEventArgs e)
		{
			if (DataSource == null || !DataSource.NotificationsSuspended)
				ListChanged?.Invoke(this, e);
		}

		#region ITypedList: the band's columns, then its child bands

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			var band = Band;
			if (listAccessors != null)
			{
				foreach (var accessor in listAccessors)
				{
					if (accessor is ChildBandPropertyDescriptor child)
						band = child.ChildBand;
				}
			}
			return Describe(band);
		}

		internal static PropertyDescriptorCollection Describe(UltraDataBand band)
		{
			var properties = new List<PropertyDescriptor>();
			foreach (UltraDataColumn column in band.Columns)
				properties.Add(new ColumnPropertyDescriptor(column));
			foreach (UltraDataBand childBand in band.ChildBands)
				properties.Add(new ChildBandPropertyDescriptor(childBand));
			return new PropertyDescriptorCollection(properties.ToArray());
		}

		public string GetListName(PropertyDescriptor[] listAccessors) => Band.Key;

		private class ColumnPropertyDescriptor : PropertyDescriptor
		{
			private readonly UltraDataColumn _column;

			public ColumnPropertyDescriptor(UltraDataColumn column) : base(column.Key, null)
			{
				_column = column;
			}

			public override Type ComponentType => typeof(UltraDataRow);

			public override bool IsReadOnly => _column.ReadOnly == DefaultableBoolean.True;

			public override Type PropertyType => _column.DataType ?? typeof(string);

			public override bool CanResetValue(object component) => false;

			public override object GetValue(object component) => ((UltraDataRow)component)[_column.Key];

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value) => ((UltraDataRow)component)[_column.Key] = value;

			public override bool ShouldSerializeValue(object component) => false;
		}

		internal class ChildBandPropertyDescriptor : PropertyDescriptor
		{
			public ChildBandPropertyDescriptor(UltraDataBand childBand) : base(childBand.Key, null)
			{
				ChildBand = childBand;
			}

			public UltraDataBand ChildBand { get; }

			public override Type ComponentType => typeof(UltraDataRow);

			public override bool IsReadOnly => true;

			public override Type PropertyType => typeof(UltraDataRowsCollection);

			public override bool CanResetValue(object component) => false;

			public override object GetValue(object component) => ((UltraDataRow)component).GetChildRows(ChildBand);

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
			}

			public override bool ShouldSerializeValue(object component) => false;
		}

		#endregion

		#region IList, IBindingList

		bool IList.IsReadOnly => DataSource != null && DataSource.ReadOnly;
		bool IList.IsFixedSize => false;
		object ICollection.SyncRoot => this;
		bool ICollection.IsSynchronized => false;
		object IList.this[int index] { get => _rows[index]; set => throw new NotSupportedException(); }
		int IList.Add(object value) => throw new NotSupportedException();
		bool IList.Contains(object value) => _rows.Contains(value as UltraDataRow);
		int IList.IndexOf(object value) => _rows.IndexOf(value as UltraDataRow);
		void IList.Insert(int index, object value) => throw new NotSupportedException();
		void IList.Remove(object value) => Remove(value as UltraDataRow);
		void ICollection.CopyTo(Array array, int index) => ((ICollection)_rows).CopyTo(array, index);
		bool IBindingList.AllowNew => true;
		bool IBindingList.AllowEdit => true;
		bool IBindingList.AllowRemove => true;
		bool IBindingList.SupportsChangeNotification => true;
		bool IBindingList.SupportsSearching => false;
		bool IBindingList.SupportsSorting => false;
		bool IBindingList.IsSorted => false;
		PropertyDescriptor IBindingList.SortProperty => null;
		ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
		object IBindingList.AddNew() => Add();
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
		int IBindingList.Find(PropertyDescriptor property, object key) => throw new NotSupportedException();
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveSort() { }

		#endregion
	}
}
