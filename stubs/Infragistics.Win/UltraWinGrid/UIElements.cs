// Stand-in for the UI elements of Infragistics' Infragistics.Win.UltraWinGrid: a row's, a cell's and a
// column header's element.
namespace Infragistics.Win.UltraWinGrid
{
	public class RowUIElement : UIElement
	{
		public RowUIElement(UIElement parent, UltraGridRow row) : base(parent)
		{
			Row = row;
			PrimaryContext = row;
		}

		public UltraGridRow Row { get; }
	}

	public class CellUIElement : UIElement
	{
		public CellUIElement(UIElement parent, UltraGridCell cell) : base(parent)
		{
			Cell = cell;
			PrimaryContext = cell;
		}

		public UltraGridCell Cell { get; }

		public UltraGridColumn Column => Cell.Column;

		public UltraGridRow Row => Cell.Row;
	}

	public class HeaderUIElement : UIElement
	{
		public HeaderUIElement(UIElement parent, HeaderBase header) : base(parent)
		{
			Header = header;
			PrimaryContext = header;
		}

		public HeaderBase Header { get; }
	}
}
