/*
 * Relative prefixes and relationship types for comment and VML drawing targets in a worksheet's
 * relationships.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    internal static class WorksheetRelsConstants
    {
        /// <summary>
        /// Resolved from the worksheet's folder, so "../" plus "comments1.xml" gives
        /// "../comments1.xml".
        /// </summary>
        public const string ParentPathCommentFile = "../";
        public const string ParentPathDrawingFile = "../drawings/";

        public const string TypeDrawing = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";
        /// <summary>
        /// Same URI as CommentsConstants.RelationshipType.
        /// </summary>
        public const string TypeComments = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";
    }
}
