// Stand-in for Drarovex.Interop.Excel.Workbook (the vendor's Excel interop assembly): one open workbook.
namespace Drarovex.Interop.Excel
{
	public interface Workbook
	{
		Sheets Worksheets { get; }

		void Close(object SaveChanges, object Filename, object RouteWorkbook);
	}
}
