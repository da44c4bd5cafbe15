/*
 * Metadata key for embedded relative file paths, with '|' separating the entries.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class WordSubcontentConstants
	{
		public const string EmbeddedRelativeFilePathsMetaKey = "EmbeddedRelativeFilePaths";
		public const char PathEntriesSeparator = '|';
	}
}
