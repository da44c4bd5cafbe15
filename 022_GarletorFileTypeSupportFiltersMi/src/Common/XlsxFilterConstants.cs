/*
 * Identifiers for two file type definitions and two dependency files.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal static class XlsxFilterConstants
    {
        public const string FileTypeDefinitionId = "SpreadsheetML v. 1";
        public const string EmbeddedContentFileTypeDefinitionId = "Embedded Content SpreadsheetML v. 1";

        public const string DependencyFileId = "Xlsx.DependencyFileId";
        /// <summary>
        /// Differs from DependencyFileId only by its "PreTweak." prefix, so exact matching keeps
        /// the two apart.
        /// </summary>
        public const string PreTweakedDependencyFileId = "PreTweak.Xlsx.DependencyFileId";
    }
}
