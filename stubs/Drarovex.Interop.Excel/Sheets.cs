// Stand-in for Drarovex.Interop.Excel.Sheets (the vendor's Excel interop assembly): a workbook's sheets, from 1.
namespace Drarovex.Interop.Excel
{
	public interface Sheets
	{
		object this[object Index] { get; }
	}
}
