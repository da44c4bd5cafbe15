/*
 * Parses a slide's comment list part, given the relationship that points at it. A null
 * relationship, a null target path or a missing file returns without work. Otherwise the file is
 * parsed with the injected configuration, and progress is reported afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Services = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    /// <summary>
    /// Reads a slide's comments part, when the slide has one.
    /// </summary>
    internal class CommentListParser
    {
        private readonly Services.IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly IDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public CommentListParser(Services.IFileService fileService, DispatchingParserService dispatchingParserService,
            IDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        /// <summary>
        /// The caller finds the relationship; null is allowed and simply means the slide has no
        /// comments to read.
        /// </summary>
        public void Process(Relationship commentListRelationship)
        {
            var commentListFilePath = commentListRelationship?.FullTargetPath;
            if (commentListFilePath == null || !_fileService.FileExists(commentListFilePath))
            {
                return;
            }

            // The open call sits in a lambda, so the parser opens the file itself; progress on the
            // next line follows only when the call returns.
            _dispatchingParserService.Process(() => _fileService.Open(commentListFilePath), _dispatcherConfiguration);
            _progressTracker.ReportProgressForCurrentFile(commentListFilePath);
        }
    }
}
