/*
 * An empty route type for defined names that has no fields.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
	public class DefinedNameDispatchRoute
	{
		public DefinedNameDispatchRoute()
		{
        }
    }
}
