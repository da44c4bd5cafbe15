/*
 * Holds part names and content types written to the content types part for legacy and modern
 * comments and their authors.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ContentTypes
{
    internal static class PptxContentTypesConstants
    {
        public const string CommentAuthorsPartNameTagValue = "/ppt/commentAuthors.xml";
        public const string CommentsPartNameTagValueFormat = "/ppt/comments/comment{0}.xml";
        public const string CommentAuthorsContentTypeTagValue = "application/vnd.openxmlformats-officedocument.presentationml.commentAuthors+xml";
        public const string CommentsContentTypeTagValue = "application/vnd.openxmlformats-officedocument.presentationml.comments+xml";
        /// <summary>
        /// With {0} = 2 this gives /ppt/comments/modernComment_2.xml, matching the part that the
        /// modern comment file path format names.
        /// </summary>
        public const string ModernCommentsPartNameTagValueFormat = @"/ppt/comments/modernComment_{0}.xml";
        public const string ModernCommentAuthorsContentTypeTagValue = "application/vnd.ms-powerpoint.authors+xml";
        public const string ModernCommentsContentTypeTagValue = "application/vnd.ms-powerpoint.comments+xml";
    }
}
