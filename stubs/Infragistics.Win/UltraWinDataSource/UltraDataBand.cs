// Stand-in for Infragistics' Infragistics.Win.UltraWinDataSource.UltraDataBand, UltraDataColumn and their
// collections: the columns of a band and its child bands.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataColumn : KeyedSubObjectBase
	{
		public UltraDataColumn(string key) : base(key)
		{
		}

		public UltraDataBand Band { get; internal set; }

		public Type DataType { get; set; } = typeof(string);

		public object DefaultValue { get; set; }

		public DefaultableBoolean ReadOnly { get; set; }

		public DefaultableBoolean AllowDBNull { get; set; }

		public int Index => Band == null ? -1 : Band.Columns.IndexOf(this);
	}

	public class UltraDataColumnsCollection : KeyedSubObjectsCollectionBase
	{
		private readonly UltraDataBand _band;

		internal UltraDataColumnsCollection(UltraDataBand band)
		{
			_band = band;
		}

		public UltraDataColumn this[int index] => (UltraDataColumn)GetItem(index);

		public UltraDataColumn this[string key] => (UltraDataColumn)GetItem(key);

		public UltraDataColumn Add(string key) => Add(key, typeof(string));

		public UltraDataColumn Add(string key, Type dataType)
		{
			var column = new UltraDataColumn(key) { DataType = dataType };
			InternalAdd(column);
			return column;
		}

		public UltraDataColumn Insert(int index, string key, Type dataType)
		{
			var column = new UltraDataColumn(key) { DataType = dataType };
			InternalInsert(index, column);
			return column;
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraDataColumn column in columns)
				InternalAdd(column);
		}

		public void Remove(UltraDataColumn column) => InternalRemove(column);

		public void Clear() => InternalClear();

		/// <summary>Bound controls are told the columns changed, so they describe the rows anew.</summary>
		protected override void OnItemAdded(object item)
		{
			((UltraDataColumn)item).Band = _band;
			_band.Root?.Rows.NotifySchemaChanged();
		}

		protected override void OnItemRemoved(object item) => _band.Root?.Rows.NotifySchemaChanged();
	}

	public class UltraDataBand : KeyedSubObjectBase
	{
		public UltraDataBand(string key) : base(key)
		{
			Columns = new UltraDataColumnsCollection(this);
			ChildBands = new UltraDataBandsCollection(this);
		}

		public UltraDataColumnsCollection Columns { get; }

		public UltraDataBandsCollection ChildBands { get; }

		public UltraDataBand ParentBand { get; internal set; }

		internal UltraDataSource DataSource { get; set; }

		internal UltraDataSource Root => DataSource ?? ParentBand?.Root;
	}

	public class UltraDataBandsCollection : KeyedSubObjectsCollectionBase
	{
		private readonly UltraDataBand _parent;

		internal UltraDataBandsCollection(UltraDataBand parent)
		{
			_parent = parent;
		}

		public UltraDataBand this[int index] => (UltraDataBand)GetItem(index);

		public UltraDataBand this[string key] => (UltraDataBand)GetItem(key);

		public UltraDataBand Add(string key)
		{
			var band = new UltraDataBand(key);
			InternalAdd(band);
			return band;
		}

		public void AddRange(object[] bands)
		{
			foreach (UltraDataBand band in bands)
				InternalAdd(band);
		}

		protected override void OnItemAdded(object item) => ((UltraDataBand)item).ParentBand = _parent;
	}
}
