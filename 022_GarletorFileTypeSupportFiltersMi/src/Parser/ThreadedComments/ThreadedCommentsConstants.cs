/*
 * Element, attribute, metadata-key, relationship and file-name strings for threaded comments.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    public static class ThreadedCommentsConstants
    {
        public const string ThreadedComments = "ThreadedComments";

        public const string ThreadedComment = "threadedComment";
        public const string Text = "text";

        /// <summary>
        /// Same key as CommentsConstants.CommentCellReferenceMetaKey.
        /// </summary>
        public const string CommentCellReferenceMetaKey = "CellReferenceComment";
        public const string ThreadedCommentFileNameMetaKey = "ThreadedCommentFileName";

        public const string RefAttribute = "ref";
        public const string PersonId = "personId";
        public const string ParentId = "parentId";
        public const string Id = "id";
        public const string DateAttribute = "dT";
        /// <summary>
        /// The T is not a .NET format specifier and is copied literally; the format has no
        /// fractional seconds and no offset.
        /// </summary>
        public const string DateFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Same as CommentsConstants.PrefixThreadedCommentAuthor.
        /// </summary>
        public const string ThreadedCommentAuthorIdPrefix = "tc={";

        public const string RelationshipType = "http://schemas.microsoft.com/office/2017/10/relationships/threadedComment";

        /// <summary>
        /// Composite format string: index 2 gives "threadedComment2.xml".
        /// </summary>
        public const string ThreadedCommentNameFile = "threadedComment{0}.xml";
    }
}
