// Stand-in for Drarovex.Interop.Excel.Worksheet (the vendor's Excel interop assembly): one worksheet.
namespace Drarovex.Interop.Excel
{
	public interface Worksheet
	{
		Range UsedRange { get; }
	}
}
