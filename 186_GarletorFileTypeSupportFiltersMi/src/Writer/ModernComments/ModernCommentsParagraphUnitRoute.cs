/*
 * Gives the shared comments paragraph unit behaviour its own modern comments type; it adds nothing
 * and passes the context straight to the base.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{

    internal class ModernCommentsParagraphUnitRoute : CommentsParagraphUnitRoute
    {
        public ModernCommentsParagraphUnitRoute(CommentsWriterContextBase commentsWriterContext)
            : base(commentsWriterContext)
        {
        }
    }
}
