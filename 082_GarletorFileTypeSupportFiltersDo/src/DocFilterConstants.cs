/*
 * Holds the file type definition ID that DocSniffer attaches to the messages it reports.
 */
namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal static class DocFilterConstants
	{
		public const string FileTypeDefinitionId = "DOC v 2.0.0.0";
	}
}
