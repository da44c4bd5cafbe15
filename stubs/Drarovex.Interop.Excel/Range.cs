// Stand-in for Drarovex.Interop.Excel.Range (the vendor's Excel interop assembly): a block of cells; rows and
// cells are counted from 1.
namespace Drarovex.Interop.Excel
{
	public interface Range
	{
		Range Rows { get; }

		Range Columns { get; }

		Range Cells { get; }

		int Count { get; }

		object this[object RowIndex, object ColumnIndex] { get; }

		object NumberFormat { get; }

		object Text { get; }

		object Value2 { get; }

		Hyperlinks Hyperlinks { get; }
	}
}
