// Stand-in for Drarovex.Interop.Excel.Application (the vendor's Excel interop assembly): the Excel program driven by
// automation.
namespace Drarovex.Interop.Excel
{
	public interface Application
	{
		Workbooks Workbooks { get; }

		string Version { get; }

		void Quit();
	}
}
