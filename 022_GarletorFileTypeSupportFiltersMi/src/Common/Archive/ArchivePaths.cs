/*
 * Builds package-relative and on-disk paths for workbook parts from the folder and file names in
 * ArchiveConstants.
 */
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive
{
    internal static class ArchivePaths
    {
        /// <summary>
        /// Drops every directory of the input and keeps only the file name, so
        /// ".../worksheets/comments1.xml" becomes "xl/comments1.xml", always joined with "/".
        /// </summary>
        public static string RelationshipCommentFile(string commentFilePath)
        {
            return ArchiveConstants.WorkbookDirectory + "/" + Path.GetFileName(commentFilePath);
        }

        public static string RelationshipCommentFileWithFullPath(string commentFilePath)
        {
            // Keeps only the nearest parent folder name, so "tmp/xl/drawings/vmlDrawing1.vml"
            // gives "xl/drawings/vmlDrawing1.vml"; a bare file name has an empty directory, which
            // the DirectoryInfo constructor rejects.
            string parentDirectory = new DirectoryInfo(Path.GetDirectoryName(commentFilePath)).Name;
            return ArchiveConstants.WorkbookDirectory + "/" + parentDirectory + "/" + Path.GetFileName(commentFilePath);
        }

        public static string RelativeSharedStringsFilePath()
        {
            // Path.Combine uses the platform separator, so this result can differ from the
            // "/"-joined paths above.
            return Path.Combine(ArchiveConstants.WorkbookDirectory, ArchiveConstants.SharedStringsFile);
        }

        public static string WorkbookDirectory(string extractedArchivePath)
        {
            return Path.Combine(extractedArchivePath, ArchiveConstants.WorkbookDirectory);
        }

        public static string RelativePathToRelatedFile(string fileRelativePath, string relatedFileRelativePath)
        {
            var relationshipPathDirectory = Path.GetDirectoryName(fileRelativePath);
            // Any ".." segments in the related path are kept, not resolved, and a rooted related
            // path replaces the base entirely.
            return Path.Combine(relationshipPathDirectory, relatedFileRelativePath);
        }
    }
}
