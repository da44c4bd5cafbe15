/*
 * Qualified names of the comment, content part and chart elements, and of the attributes of
 * comment markup.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// Element (Ename_) and attribute (Aname_) names of the comment, chart and content part markup.
    /// </summary>
    internal static class TagConstants
    {
        /// <summary>
        /// Holds the same name as Constants.w_p.
        /// </summary>
        public const string Ename_Paragraph = "w:p";
        public const string Ename_Comments = "w:comments";
        public const string Ename_Comment = "w:comment";
        public const string Ename_CommentRangeStart = "w:commentRangeStart";
        public const string Ename_CommentRangeEnd = "w:commentRangeEnd";
        public const string Ename_AnnotationRef = "w:annotationRef";
        public const string Ename_ContentPart = "w:contentPart";
        public const string Ename_Chart = "c:chart";

        /// <summary>
        /// The id, author and date attributes of comment markup.
        /// </summary>
        public const string Aname_Id = "w:id";
        public const string Aname_Author = "w:author";
        public const string Aname_Date = "w:date";
    }
}
