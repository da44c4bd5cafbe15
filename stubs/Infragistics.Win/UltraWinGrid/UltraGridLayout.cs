// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridLayout, UltraGridOverride and
// GroupByBox: the display settings of a grid, its bands and value lists. The layout's column widths,
// positions and visibility can be saved to a stream and loaded back.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridOverride
	{
		private AppearanceBase _activeCellAppearance, _activeRowAppearance, _cardAreaAppearance, _cellAppearance, _groupByRowAppearance,
			_headerAppearance, _rowAppearance, _selectedRowAppearance, _templateAddRowAppearance;

		public AppearanceBase ActiveCellAppearance { get => _activeCellAppearance ?? (_activeCellAppearance = new Appearance()); set => _activeCellAppearance = value; }

		public AppearanceBase ActiveRowAppearance { get => _activeRowAppearance ?? (_activeRowAppearance = new Appearance()); set => _activeRowAppearance = value; }

		public AppearanceBase CardAreaAppearance { get => _cardAreaAppearance ?? (_cardAreaAppearance = new Appearance()); set => _cardAreaAppearance = value; }

		public AppearanceBase CellAppearance { get => _cellAppearance ?? (_cellAppearance = new Appearance()); set => _cellAppearance = value; }

		public AppearanceBase GroupByRowAppearance { get => _groupByRowAppearance ?? (_groupByRowAppearance = new Appearance()); set => _groupByRowAppearance = value; }

		public AppearanceBase HeaderAppearance { get => _headerAppearance ?? (_headerAppearance = new Appearance()); set => _headerAppearance = value; }

		public AppearanceBase RowAppearance { get => _rowAppearance ?? (_rowAppearance = new Appearance()); set => _rowAppearance = value; }

		public AppearanceBase SelectedRowAppearance { get => _selectedRowAppearance ?? (_selectedRowAppearance = new Appearance()); set => _selectedRowAppearance = value; }

		public AppearanceBase TemplateAddRowAppearance { get => _templateAddRowAppearance ?? (_templateAddRowAppearance = new Appearance()); set => _templateAddRowAppearance = value; }

		public AllowAddNew AllowAddNew { get; set; }

		public AllowColMoving AllowColMoving { get; set; }

		public AllowColSwapping AllowColSwapping { get; set; }

		public DefaultableBoolean AllowDelete { get; set; }

		public DefaultableBoolean AllowRowFiltering { get; set; }

		public DefaultableBoolean AllowUpdate { get; set; }

		public UIElementBorderStyle BorderStyleCell { get; set; }

		public UIElementBorderStyle BorderStyleRow { get; set; }

		public CellClickAction CellClickAction { get; set; }

		public DefaultableBoolean CellMultiLine { get; set; }

		public int CellPadding { get; set; }

		public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }

		public ShowExpansionIndicator ExpansionIndicator { get; set; }

		public FixedHeaderIndicator FixedHeaderIndicator { get; set; }

		public FixedRowSortOrder FixedRowSortOrder { get; set; }

		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }

		public HeaderClickAction HeaderClickAction { get; set; }

		public HeaderPlacement HeaderPlacement { get; set; }

		public HeaderStyle HeaderStyle { get; set; }

		public DefaultableBoolean RowSelectors { get; set; }

		public RowSizing RowSizing { get; set; }

		public int RowSizingAutoMaxLines { get; set; }

		public SelectType SelectTypeCell { get; set; }

		public SelectType SelectTypeCol { get; set; }

		public SelectType SelectTypeRow { get; set; }

		public string TemplateAddRowPrompt { get; set; }

		public int TemplateAddRowSpacingAfter { get; set; }

		public int TemplateAddRowSpacingBefore { get; set; }
	}

	public class GroupByBox
	{
		private AppearanceBase _appearance, _bandLabelAppearance, _promptAppearance;

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		public AppearanceBase BandLabelAppearance { get => _bandLabelAppearance ?? (_bandLabelAppearance = new Appearance()); set => _bandLabelAppearance = value; }

		public AppearanceBase PromptAppearance { get => _promptAppearance ?? (_promptAppearance = new Appearance()); set => _promptAppearance = value; }

		public UIElementBorderStyle BorderStyle { get; set; }

		public bool Hidden { get; set; }
	}

	/// <summary>Takes the bands the designer describes; they are matched to the data source's bands by position.</summary>
	public class BandsSerializer
	{
		private readonly UltraGridLayout _layout;

		internal BandsSerializer(UltraGridLayout layout)
		{
			_layout = layout;
		}

		public void Add(UltraGridBand band) => _layout.Bands.AddBand(band);
	}

	public class UltraGridLayout
	{
		private AppearanceBase _appearance, _noDataSourceMessageAppearance;

		internal UltraGridLayout(UltraGridBase grid)
		{
			Grid = grid;
			Bands = new BandsCollection(this);
			BandsSerializer = new BandsSerializer(this);
			UIElement = new GridUIElement(grid);
		}

		public UltraGridBase Grid { get; }

		public BandsCollection Bands { get; }

		public BandsSerializer BandsSerializer { get; }

		public UltraGridOverride Override { get; } = new UltraGridOverride();

		public GroupByBox GroupByBox { get; } = new GroupByBox();

		public ValueListsCollection ValueLists { get; } = new ValueListsCollection();

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		public AppearanceBase NoDataSourceMessageAppearance { get => _noDataSourceMessageAppearance ?? (_noDataSourceMessageAppearance = new Appearance()); set => _noDataSourceMessageAppearance = value; }

		public DefaultableBoolean NoDataSourceMessageEnabled { get; set; }

		public string NoDataSourceMessageText { get; set; }

		public ViewStyle ViewStyle { get; set; }

		public ViewStyleBand ViewStyleBand { get; set; }

		public AutoFitStyle AutoFitStyle { get; set; }

		public UIElementBorderStyle BorderStyle { get; set; }

		public DefaultableBoolean CaptionVisible { get; set; }

		public DefaultableBoolean ColumnChooserEnabled { get; set; }

		public int MaxColScrollRegions { get; set; }

		public int MaxRowScrollRegions { get; set; }

		public ScrollBounds ScrollBounds { get; set; }

		public ScrollStyle ScrollStyle { get; set; }

		public TabNavigation TabNavigation { get; set; }

		public NewColumnLoadStyle NewColumnLoadStyle { get; set; }

		public bool UseFixedHeaders { get; set; }

		public UIElement UIElement { get; }

		public UltraGridRow ActiveRow => Grid?.ActiveRow;

		/// <summary>Writes the bands' column widths, positions, visibility and sorting.</summary>
		public void Save(Stream stream, PropertyCategories propertyCategories)
		{
			// In this stub, propertyCategories is ignored and the stream gets XML holding only
			// each column's width, visible position, visibility and sort indicator, unlike
			// Infragistics, which writes the whole layout in its own binary format, filtered by
			// the categories given.
			var root = new XElement("Layout",
				Bands.Cast<UltraGridBand>().Select(band => new XElement("Band",
					new XAttribute("Key", band.Key ?? string.Empty),
					band.Columns.Cast<UltraGridColumn>().Select(column => new XElement("Column",
						new XAttribute("Key", column.Key),
						new XAttribute("Width", column.Width),
						new XAttribute("VisiblePosition", column.Header.VisiblePosition),
						new XAttribute("Hidden", column.Hidden),
						new XAttribute("SortIndicator", column.SortIndicator))))));
			root.Save(stream);
		}

		public void Save(Stream stream) => Save(stream, PropertyCategories.All);

		/// <summary>Applies saved column settings to the bands and columns with the same keys.</summary>
		public void Load(Stream stream)
		{
			// This stub restores only the column settings that Save writes, unlike Infragistics,
			// which restores the whole saved layout.
			var root = XElement.Load(stream);
			foreach (var bandElement in root.Elements("Band"))
			{
				var band = Bands.Cast<UltraGridBand>().FirstOrDefault(b => (b.Key ?? string.Empty) == (string)bandElement.Attribute("Key"));
				if (band == null)
					continue;
				foreach (var columnElement in bandElement.Elements("Column"))
				{
					var key = (string)columnElement.Attribute("Key");
					if (!band.Columns.Exists(key))
						continue;
					var column = band.Columns[key];
					column.Width = (int)columnElement.Attribute("Width");
					column.Header.VisiblePosition = (int)columnElement.Attribute("VisiblePosition");
					column.Hidden = (bool)columnElement.Attribute("Hidden");
					column.SortIndicator = (SortIndicator)Enum.Parse(typeof(SortIndicator), (string)columnElement.Attribute("SortIndicator"));
				}
			}
		}

		private class GridUIElement : UIElement
		{
			private readonly UltraGridBase _grid;

			public GridUIElement(UltraGridBase grid) : base(null)
			{
				_grid = grid;
				PrimaryContext = grid;
			}

			public override System.Windows.Forms.Control Control => _grid;
		}
	}
}
