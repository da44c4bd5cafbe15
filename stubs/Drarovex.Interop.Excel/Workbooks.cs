// Stand-in for Drarovex.Interop.Excel.Workbooks (the vendor's Excel interop assembly): the open workbooks.
namespace Drarovex.Interop.Excel
{
	public interface Workbooks
	{
		Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
	}
}
