/*
 * Element, attribute, metadata-key and file-name strings for the legacy comments part and its rich
 * text runs.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Comments
{
    internal static class CommentsConstants
    {
        /// <summary>
        /// Same URI as WorksheetRelsConstants.TypeComments.
        /// </summary>
        public const string RelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";

        /// <summary>
        /// Same value as ThreadedCommentsConstants.ThreadedCommentAuthorIdPrefix.
        /// </summary>
        public const string PrefixThreadedCommentAuthor = "tc={";

        public const string Comment = "comment";
        public const string Author = "author";
        public const string Authors = "authors";
        public const string TextBody = "text";
        public const string CommentList = "commentList";
        public const string Comments = "comments";

        public const string RunTag = "r";
        public const string RunPropertiesTag = "rPr";

        /// <summary>
        /// These run property names mostly match StylesConstants, but the font name here is
        /// "rFont", whereas a font entry in styles uses "name".
        /// </summary>
        public const string TextRunPropertiesBold = "b";
        public const string TextRunPropertiesFamily = "family";
        public const string TextRunPropertiesColor = "color";
        public const string TextRunPropertiesSize = "sz";
        public const string TextRunPropertiesFont = "rFont";
        public const string TextRunPropertiesUnderline = "u";
        public const string TextRunPropertiesStrike = "strike";
        public const string TextRunPropertiesItalic = "i";
        public const string TextRunPropertiesVertAlign = "vertAlign";

        public const string Text = "t";

        public const string RefAttribute = "ref";
        public const string AuthorIdAttribute = "authorId";
        public const string ShapeIdAttribute = "shapeId";
        public const string UIdAttribute = "uid";

        public const string DefaultShapeId = "0";

        public const string CommentFileNameMetaKey = "CommentFileName";
        /// <summary>
        /// This key string also equals ThreadedCommentsConstants.CommentCellReferenceMetaKey, so
        /// both comment kinds share one metadata key.
        /// </summary>
        public const string CommentCellReferenceMetaKey = "CellReferenceComment";
        public const string AuthorMetakey = "Author";

        /// <summary>
        /// These are composite format strings: string.Format(CommentNameFile, 3) gives
        /// "comment3.xml", and the same index in the drawing pattern gives "drawing3.vml".
        /// </summary>
        public const string CommentNameFile = "comment{0}.xml";
        public const string DrawingNameFile = "drawing{0}.vml";
    }
}
