/*
 * Parses one comments part of the workbook archive. If the file does not exist, the method returns
 * without doing anything and reports no progress. Otherwise it clears the author list and text
 * runs left from the previous part and records the part's relationship path as the current comment
 * file. It then streams the file through the dispatcher with the comments configuration and
 * reports progress once processing returns.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentsParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly CommentsDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;
        private readonly CommentsContext _commentsContext;
        private readonly CommentTextContext _commentTextContext;

        public CommentsParser(IFileService fileService, DispatchingParserService dispatchingParserService,
            CommentsDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker, CommentsContext commentsContext, CommentTextContext commentTextContext)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
            _commentsContext = commentsContext;
            _commentTextContext = commentTextContext;
        }

        public void Parse(string commentFilePath)
        {
            IFileInfo fileInfo = _fileService.GetFileInfo(commentFilePath);
            if (!fileInfo.Exists)
                return;

            // Authors and text runs live in contexts that are shared across calls. Without this
            // reset, data from an earlier comments part would remain when this one is parsed.
            ClearContexts();

            // The stored value is the path derived by ArchivePaths.RelationshipCommentFile, not
            // the raw file path.
            _commentsContext.CurrentCommentFile = ArchivePaths.RelationshipCommentFile(commentFilePath);

            // Opening is passed as a delegate, so the dispatching service decides when the stream
            // is opened.
            _dispatchingParserService.Process(() => _fileService.Open(commentFilePath),
                _dispatcherConfiguration);

            // Reached only for an existing file, after dispatching has finished.
            _progressTracker.ReportProgressForCurrentFile(commentFilePath);
        }

        private void ClearContexts()
        {
            _commentsContext.ResetAuthors();
            _commentTextContext.ClearTextRuns();
        }
    }
}
