// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridBand, BandsCollection, UltraGridColumn,
// ColumnsCollection and the headers: the bands of a grid with their columns and column settings.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	public class CardSettings
	{
		public bool AllowSizing { get; set; } = true;
	}

	public class UltraGridBand : KeyedSubObjectBase
	{
		private UltraGridOverride _override;

		public UltraGridBand(string key, int parentIndex) : base(key)
		{
			ParentIndex = parentIndex;
			Columns = new ColumnsCollection(this);
		}

		internal int ParentIndex { get; }

		public UltraGridLayout Layout { get; internal set; }

		public int Index => Layout == null ? -1 : Layout.Bands.IndexOf(this);

		public UltraGridBand ParentBand => Layout != null && ParentIndex >= 0 && ParentIndex < Layout.Bands.Count ? Layout.Bands[ParentIndex] : null;

		public ColumnsCollection Columns { get; }

		public UltraGridOverride Override => _override ?? (_override = new UltraGridOverride());

		public CardSettings CardSettings { get; } = new CardSettings();

		public bool ColHeadersVisible { get; set; } = true;

		public bool GroupHeadersVisible { get; set; } = true;

		public int Indentation { get; set; }

		public int IndentationGroupByRow { get; set; }

		public int IndentationGroupByRowExpansionIndicator { get; set; }

		public bool Hidden { get; set; }

		/// <summary>The columns the band's rows are sorted by, in order.</summary>
		public SortedColumnsCollection SortedColumns => _sortedColumns ?? (_sortedColumns = new SortedColumnsCollection(this));

		private SortedColumnsCollection _sortedColumns;

		/// <summary>The data this band shows: the property that gives its rows, null for the root band.</summary>
		internal System.ComponentModel.PropertyDescriptor ListProperty { get; set; }
	}

	public class BandsCollection : KeyedSubObjectsCollectionBase, IEnumerable<UltraGridBand>
	{
		private readonly UltraGridLayout _layout;

		internal BandsCollection(UltraGridLayout layout)
		{
			_layout = layout;
		}

		public UltraGridBand this[int index] => (UltraGridBand)GetItem(index);

		public UltraGridBand this[string key] => (UltraGridBand)GetItem(key);

		internal void AddBand(UltraGridBand band)
		{
			band.Layout = _layout;
			InternalAdd(band);
		}

		internal void ReplaceAll(IEnumerable<UltraGridBand> bands)
		{
			InternalClear();
			foreach (var band in bands)
				AddBand(band);
		}

		public new IEnumerator<UltraGridBand> GetEnumerator()
		{
			foreach (var band in List)
				yield return (UltraGridBand)band;
		}
	}

	public abstract class HeaderBase
	{
		private AppearanceBase _appearance;

		public string Caption { get; set; }

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		public object Tag { get; set; }

		public bool Fixed { get; set; }

		public int VisiblePosition { get; set; }

		public abstract UltraGridColumn Column { get; }
	}

	public class ColumnHeader : HeaderBase
	{
		private readonly UltraGridColumn _column;

		internal ColumnHeader(UltraGridColumn column)
		{
			_column = column;
		}

		public override UltraGridColumn Column => _column;
	}

	public class UltraGridColumn : KeyedSubObjectBase
	{
		private AppearanceBase _cellAppearance, _cellButtonAppearance;
		private int _width = 100;

		public UltraGridColumn(string key) : base(key)
		{
			Header = new ColumnHeader(this) { Caption = key };
		}

		public UltraGridColumn(string key, int visiblePosition) : this(key)
		{
			Header.VisiblePosition = visiblePosition;
		}

		public UltraGridColumn(string key, int visiblePosition, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key, visiblePosition)
		{
			ValueList = valueList;
			SortIndicator = sortIndicator;
			Hidden = hidden;
		}

		public UltraGridBand Band { get; internal set; }

		public int Index => Band == null ? -1 : Band.Columns.IndexOf(this);

		public ColumnHeader Header { get; }

		/// <summary>The data this column shows; null for a column the data source does not have.</summary>
		internal System.ComponentModel.PropertyDescriptor Property { get; set; }

		public bool IsBound => Property != null;

		public Type DataType
		{
			get { return Property?.PropertyType ?? _dataType ?? typeof(string); }
			set { _dataType = value; }
		}

		private Type _dataType;

		public int Width
		{
			get { return _width; }
			set { _width = Math.Max(value, MinWidth); }
		}

		public int MinWidth { get; set; }

		public int MaxWidth { get; set; }

		public bool LockedWidth { get; set; }

		public bool Hidden { get; set; }

		public ColumnAutoSizeMode AutoSizeMode { get; set; }

		public DefaultableBoolean AutoSizeEdit { get; set; }

		public Activation CellActivation { get; set; }

		public CellClickAction CellClickAction { get; set; }

		public DefaultableBoolean CellMultiLine { get; set; }

		public AppearanceBase CellAppearance { get => _cellAppearance ?? (_cellAppearance = new Appearance()); set => _cellAppearance = value; }

		public AppearanceBase CellButtonAppearance { get => _cellButtonAppearance ?? (_cellButtonAppearance = new Appearance()); set => _cellButtonAppearance = value; }

		public SortIndicator SortIndicator { get; set; }

		public IComparer SortComparer { get; set; }

		public ColumnStyle Style { get; set; }

		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

		public object DefaultCellValue { get; set; }

		public object ValueList { get; set; }

		public object EditorComponent { get; set; }

		private EmbeddableEditorBase _editor;

		/// <summary>The editor the column's cells use: the one set, else the one its style gives.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return _editor ?? (_editor = Style == ColumnStyle.FormattedText ? new FormattedLinkLabel.FormattedLinkEditor() : (EmbeddableEditorBase)new EditorWithText()); }
			set { _editor = value; }
		}

		public string MaskInput { get; set; }

		public object MinValue { get; set; }

		public object MaxValue { get; set; }

		public char PromptChar { get; set; } = '_';

		/// <summary>The sub-objects whose resources the designer applies even when they are unchanged.</summary>
		public string ForceApplyResources { get; set; }

		/// <summary>
		/// This stub's PerformAutoResize does nothing and leaves Width as it is, unlike
		/// Infragistics, which resizes the column to fit its contents.
		/// </summary>
		public void PerformAutoResize()
		{
		}
	}

	public class ColumnsCollection : KeyedSubObjectsCollectionBase, IEnumerable<UltraGridColumn>
	{
		private readonly UltraGridBand _band;

		internal ColumnsCollection(UltraGridBand band)
		{
			_band = band;
		}

		public UltraGridBand Band => _band;

		public UltraGridColumn this[int index] => (UltraGridColumn)GetItem(index);

		public UltraGridColumn this[string key] => (UltraGridColumn)GetItem(key);

		/// <summary>Adds an unbound column.</summary>
		public UltraGridColumn Add(string key) => Add(key, key);

		public UltraGridColumn Add(string key, string caption)
		{
			var column = new UltraGridColumn(key);
			column.Header.Caption = caption;
			column.Header.VisiblePosition = Count;
			InternalAdd(column);
			return column;
		}

		public UltraGridColumn Insert(int index, string key)
		{
			var column = new UltraGridColumn(key);
			InternalInsert(index, column);
			return column;
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraGridColumn column in columns)
				InternalAdd(column);
		}

		public void Remove(UltraGridColumn column) => InternalRemove(column);

		internal void AddColumn(UltraGridColumn column) => InternalAdd(column);

		protected override void OnItemAdded(object item) => ((UltraGridColumn)item).Band = _band;

		public new IEnumerator<UltraGridColumn> GetEnumerator()
		{
			foreach (var column in List)
				yield return (UltraGridColumn)column;
		}
	}

	/// <summary>The columns a band is sorted by; changing them sorts the band's rows again.</summary>
	public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private readonly List<UltraGridColumn> _columns = new List<UltraGridColumn>();
		private readonly UltraGridBand _band;

		internal SortedColumnsCollection(UltraGridBand band)
		{
			_band = band;
		}

		public int Count => _columns.Count;

		public UltraGridColumn this[int index] => _columns[index];

		public int Add(string columnKey, bool descending) => Add(_band.Columns[columnKey], descending);

		public int Add(UltraGridColumn column, bool descending)
		{
			_columns.Remove(column);
			column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
			_columns.Add(column);
			_band.Layout?.Grid?.SortRows(_band);
			return _columns.Count - 1;
		}

		public void Remove(UltraGridColumn column)
		{
			if (_columns.Remove(column))
				column.SortIndicator = SortIndicator.None;
		}

		public void Clear()
		{
			foreach (var column in _columns)
				column.SortIndicator = SortIndicator.None;
			_columns.Clear();
		}

		/// <summary>Compares two rows by the sorted columns, each with its comparer when it has one.</summary>
		internal int Compare(UltraGridRow x, UltraGridRow y)
		{
			foreach (var column in _columns)
			{
				var a = x.Cells[column];
				var b = y.Cells[column];
				var result = column.SortComparer != null ? column.SortComparer.Compare(a, b) : Comparer.Default.Compare(a.Value, b.Value);
				if (result != 0)
					return column.SortIndicator == SortIndicator.Descending ? -result : result;
			}
			return 0;
		}

		public IEnumerator<UltraGridColumn> GetEnumerator() => _columns.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
