/*
 * Decides whether the comment authors part must be rewritten. When it must, it hands that part's
 * path and the authors dispatcher configuration to the comments text file writer, which drives the
 * author routes over the part. Execute does nothing unless every condition in ShouldWriteAuthors
 * holds.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentAuthorsWriter : IArchivePartWriter
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly CommentsTextFileWriter _commentsTextFileWriter;
        private readonly Core.Infrastructure.IDispatcherConfiguration _commentAuthorsDispatcherConfiguration;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        protected readonly PresentationWriterContext _presentationWriterContext;

        public ModernCommentAuthorsWriter(ModernCommentsWriterContext commentsWriterContext, ModernCommentsTextFileWriter commentsTextFileWriter, ModernCommentAuthorsDispatcherConfiguration commentAuthorsDispatcherConfiguration, PowerPointWriterContext powerPointWriterContext, PresentationWriterContext presentationWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
            _commentsWriterContext = commentsWriterContext;
            _commentsTextFileWriter = commentsTextFileWriter;
            _commentAuthorsDispatcherConfiguration = commentAuthorsDispatcherConfiguration;
            _powerPointWriterContext = powerPointWriterContext;
            _presentationWriterContext = presentationWriterContext;
        }

        public void Execute()
        {
            if (!ShouldWriteAuthors())
            {
                return;
            }

            // The path comes from the presentation writer context, and ShouldWriteAuthors has
            // already rejected a null or empty path.
            _commentsTextFileWriter.WriteFile(_presentationWriterContext.RelativeAuthorsPath, _commentAuthorsDispatcherConfiguration);
        }

        private bool ShouldWriteAuthors()
        {
            // All three must hold: the modern comments feature is on, an authors path is known,
            // and Studio comments are to be written to the target.
            if (_presentationWriterContext.IsModernComentsFeatureEnabled &&
                   !string.IsNullOrEmpty(_presentationWriterContext.RelativeAuthorsPath) &&
                   _powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
            {
                // There must be at least one slide or file-level Studio comment and at least one
                // slide relationship. For example, one file-level comment with zero slide
                // relationships returns false, and no authors part is written.
                if (_commentsWriterContext.ExistStudioComments() || _commentsWriterContext.ExistFileLevelComments())
                {
                    return _powerPointWriterContext.SlideRelationships.Count > 0;
                }
            }

            return false;
        }
    }
}
