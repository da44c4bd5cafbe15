// Stand-in for Drarovex.Interop.Excel.Hyperlinks (the vendor's Excel interop assembly): a range's links, from 1.
namespace Drarovex.Interop.Excel
{
	public interface Hyperlinks
	{
		int Count { get; }

		Hyperlink this[object Index] { get; }
	}
}
