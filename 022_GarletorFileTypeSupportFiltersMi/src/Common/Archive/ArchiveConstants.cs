/*
 * Folder and file names plus relationship and content type strings that locate workbook parts
 * inside an extracted package; ArchivePaths joins them into paths.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive
{
    internal static class ArchiveConstants
    {
        public const string WorkbookDirectory = "xl";
        public const string DrawingDirectory = "drawings";

        public const string SharedStringsFile = "sharedStrings.xml";
        /// <summary>
        /// This is a relationship type, not a content type; SharedStringsTableContentType below
        /// names the same part by content type instead.
        /// </summary>
        public const string SharedStringsTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";
    }

    internal static class ExcelContentTypesConstants
    {
        public const string VmlExtensionContentType = "application/vnd.openxmlformats-officedocument.vmlDrawing";

        public const string StylesContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
        public const string CommentContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml";
        public const string ThreadedCommentContentType = "application/vnd.ms-excel.threadedcomments+xml";
        /// <summary>
        /// Same string as SharedStringsConstants.ContentType, so a change to one needs the same
        /// change in the other.
        /// </summary>
        public const string SharedStringsTableContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
        public const string PersonContentType = "application/vnd.ms-excel.person+xml";
    }
}
