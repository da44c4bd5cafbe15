/*
 * Writes the file-level comments as comment entities into the comment list being written, but only
 * when the comment part being written is the one related to the first slide. Each comment gets the
 * context's author and that author's next index, and is removed from the context once it is
 * written.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
    /// <summary>
    /// Appends the file-level comments to the comment list of the first slide, when that slide
    /// has comments of its own.
    /// </summary>
    internal class FileLevelCommentListRoute : FileLevelCommentListRouteBase
    {
        private readonly CommentsWriterContext _commentsWriterContext;
        private readonly CommentBuilder _commentBuilder;

        public FileLevelCommentListRoute(CommentsWriterContext commentsWriterContext, PresentationWriterContext presentationWriterContext, CommentBuilder commentBuilder)
            : base(commentsWriterContext, presentationWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
            _commentBuilder = commentBuilder;
        }

        protected override void AddFileLevelCommentsToExistingFile()
        {
            // Returns without writing when the first slide has no comment part, or when another
            // slide's comment part is being written; the file-level comments then stay in the
            // context.
            if (_presentationWriterContext.FirstSlideCommentRelationship == null ||
                _commentsWriterContext.CurrentRelativeCommentFilePath != _presentationWriterContext.FirstSlideCommentRelationship)
            {
                return;
            }

            var commentAuthor = _commentsWriterContext.StudioAuthor;
            // Restarts the file-level comment position so that the first comment written here
            // starts from it; the position is advanced after each comment.
            _commentsWriterContext.ResetFileLevelCommentPosition();
            // A copy is walked, as each comment written is removed from the context.
            foreach (var fileLevelComment in _commentsWriterContext.FileLevelComments.ToList())
            {
                // Each comment takes the author's next index before its entity is built, so the
                // comments written in one pass get successive indexes.
                _commentsWriterContext.SetNextCommentIndex(commentAuthor);
                _commentsWriterContext.MarkupWriter.Write(_commentBuilder.CreateFileLevelCommentEntity(commentAuthor, fileLevelComment));
                _commentsWriterContext.IncrementFileLevelCommentPosition();
                // Every comment in the copy is removed here, so the context's list is empty when
                // the loop ends.
                _commentsWriterContext.RemoveFileLevelComment(fileLevelComment);
            }
        }
    }
}
