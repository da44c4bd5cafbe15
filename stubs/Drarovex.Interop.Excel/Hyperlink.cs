// Stand-in for Drarovex.Interop.Excel.Hyperlink (the vendor's Excel interop assembly): one link of a cell.
namespace Drarovex.Interop.Excel
{
	public interface Hyperlink
	{
		string Address { get; }
	}
}
