/*
 * Writes pending file-level comments into an existing modern comment file, but only into the file
 * whose relative path equals the recorded first-slide comment relationship. Each comment is
 * stamped with the current slide id and creation id and serialized by
 * ModernStudioCommentsWriter.CreateCommentEntity in the target language. It is written to the
 * comment markup and then removed from the pending set, so it is emitted once.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernFileLevelCommentListRoute : FileLevelCommentListRouteBase
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;

        public ModernFileLevelCommentListRoute(ModernCommentsWriterContext commentsWriterContext, PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext)
        : base(commentsWriterContext, presentationWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
        }

        protected override void AddFileLevelCommentsToExistingFile()
        {
            // Without a recorded first-slide comment relationship, nothing is written.
            if(_presentationWriterContext.FirstSlideCommentRelationship == null)
            {
                return;
            }

            // Comments are added only while the current comment file is that relationship's target
            // and the current slide relationship id is known.
            if(_commentsWriterContext.CurrentRelativeCommentFilePath != _presentationWriterContext.FirstSlideCommentRelationship ||
               _commentsWriterContext.CurrentSlideRelId == null)
            {
                return;
            }

            string currentSlideId = GetCurrentSlideId();
            string currentCreationId = GetCurrentSlideCreationId();

            // ToList takes a snapshot so that RemoveFileLevelComment can change the underlying
            // collection while the loop runs.
            var fileLevelComments = _commentsWriterContext.FileLevelComments.ToList();
            foreach (var comment in fileLevelComments)
            {
                comment.CorrespondingSlideId = currentSlideId;
                comment.SlideCreationId = currentCreationId;
                var newCommentEntity = ModernStudioCommentsWriter.CreateCommentEntity(comment, _powerPointWriterContext.TargetLanguage.CultureInfo.Name);
                _commentsWriterContext.MarkupWriter.Write(newCommentEntity);
                _commentsWriterContext.RemoveFileLevelComment(comment);
            }
        }

        private string GetCurrentSlideCreationId()
        {
            if (_powerPointWriterContext.SlideCreationIds.ContainsKey(_commentsWriterContext.CurrentSlideRelId))
            {
                return _powerPointWriterContext.SlideCreationIds[_commentsWriterContext.CurrentSlideRelId];
            }

            return null;
        }

        private string GetCurrentSlideId()
        {
            // This is a reverse lookup: SlideIds maps slide id to relationship id, so the key of
            // the first pair whose value is the current relationship id is the slide id. With no
            // match, the default pair's key is returned.
            return _presentationWriterContext.SlideIds
                .FirstOrDefault(pair => pair.Value == _commentsWriterContext.CurrentSlideRelId).Key;
        }
    }
}
