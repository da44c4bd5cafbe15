/*
 * Parses one threaded comments part of the archive. Parse returns quietly when the file does not
 * exist, leaving all contexts untouched and reporting no progress. Otherwise it clears the text
 * context and sets the current comment file on ThreadedCommentsContext. It then runs the
 * dispatching parser over the file with ThreadedCommentsDispatcherConfiguration and reports
 * progress for the file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentsParser
	{
		private readonly IFileService _fileService;
		private readonly DispatchingParserService _dispatchingParserService;
		private readonly ThreadedCommentsDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;
		private readonly ThreadedCommentsContext _threadedCommentsContext;
		private readonly ThreadedCommentTextContext _threadedCommentTextContext;

		public ThreadedCommentsParser(IFileService fileService, DispatchingParserService dispatchingParserService, 
            ThreadedCommentsDispatcherConfiguration dispatcherConfiguration, 
            ProgressTracker progressTracker, ThreadedCommentsContext threadedCommentsContext, ThreadedCommentTextContext threadedCommentTextContext)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
			_threadedCommentsContext = threadedCommentsContext;
			_threadedCommentTextContext = threadedCommentTextContext;
		}

		public void Parse(string commentFilePath)
		{
			var commentFile = _fileService.GetFileInfo(commentFilePath);
			if (!commentFile.Exists)
			{
				return;
			}

			_threadedCommentTextContext.Clear();

			// Must be set before processing, because every entity the routes store is keyed by
			// this comment file together with the current cell reference.
			_threadedCommentsContext.CurrentCommentFile = ArchivePaths.RelationshipCommentFileWithFullPath(commentFilePath);

			// The file is opened through a delegate, so DispatchingParserService decides when it
			// is opened.
			_dispatchingParserService.Process(() => _fileService.Open(commentFilePath), _dispatcherConfiguration);

			_progressTracker.ReportProgressForCurrentFile(commentFilePath);
		}
	}
}
