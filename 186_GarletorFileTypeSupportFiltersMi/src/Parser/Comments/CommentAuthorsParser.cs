/*
 * Finds the comment authors part through the relationships of the presentation part and parses it
 * with the dispatching parser and the author list configuration, then reports progress for that
 * file. When no matching relationship exists or its target file is absent, nothing is parsed and
 * no progress is reported. The relationship choice is a virtual method, so a subclass can change
 * which relationship counts.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    /// <summary>
    /// Reads the comment authors the presentation lists, so that the slides' comments can name
    /// them.
    /// </summary>
    internal class CommentAuthorsParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly IDispatcherConfiguration _commentAuthorListDispatcherConfiguration;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public CommentAuthorsParser(IFileService fileService, DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker, IDispatcherConfiguration commentAuthorListDispatcherConfiguration,
            PowerPointParserContext powerPointParserContext, RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _commentAuthorListDispatcherConfiguration = commentAuthorListDispatcherConfiguration;
            _powerPointParserContext = powerPointParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public void Process()
        {
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_powerPointParserContext.PresentationFilePath);
            var commentAuthorsFilePath = GetCommentAuthorRelationship(relationships)?.FullTargetPath;
            // A missing relationship yields a null path through the ?. above; both that and a
            // target absent from the package end the method quietly.
            if (commentAuthorsFilePath == null || !_fileService.FileExists(commentAuthorsFilePath))
            {
                return;
            }

            // The file is opened inside the lambda handed to the parser rather than here, so the
            // parser decides when the stream is opened.
            _dispatchingParserService.Process(() => _fileService.Open(commentAuthorsFilePath), _commentAuthorListDispatcherConfiguration);
            // Progress is reported only after the parse call has returned.
            _progressTracker.ReportProgressForCurrentFile(commentAuthorsFilePath);
        }

        /// <summary>
        /// Virtual so a subclass can select the relationship by other rules; returning null makes
        /// Process stop without parsing.
        /// </summary>
        protected virtual Relationship GetCommentAuthorRelationship(Relationships relationships)
        {
            return relationships.GetRelationship(CommentsConstants.CommentAuthorRelationshipTypes.ToArray());
        }
    }
}
