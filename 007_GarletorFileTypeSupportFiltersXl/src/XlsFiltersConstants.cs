/*
 * Holds the identifier string for the XLS file type definition.
 */
namespace Garletor.FileTypeSupport.Filters.Xls
{
	internal static class XlsFiltersConstants
	{
		public const string FileTypeDefinitionId = "XLS v 3.0.0.0";
	}
}
