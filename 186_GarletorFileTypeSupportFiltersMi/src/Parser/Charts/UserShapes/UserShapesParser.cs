/*
 * Parses one user-shapes drawing file by feeding it to DispatchingParserService with
 * UserShapesDispatcherConfiguration, then reports progress for that file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesParser
	{
		private readonly IFileService _fileService;
		private readonly DispatchingParserService _dispatchingParserService;
		private readonly UserShapesDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;

		public UserShapesParser(IFileService fileService, DispatchingParserService dispatchingParserService, UserShapesDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
		}

		public void Parse(string drawingFilePath)
		{
			var fileInfo = _fileService.GetFileInfo(drawingFilePath);
			// A missing drawing file is skipped silently: nothing is parsed and no progress is
			// reported for it.
			if (!fileInfo.Exists)
			{
				return;
			}

			// A factory is passed instead of an open stream, so opening the file is left to the
			// parsing service.
			System.Func<System.IO.Stream> fileStream = () => _fileService.Open(drawingFilePath);
			_dispatchingParserService.Process(fileStream, _dispatcherConfiguration);

			// Progress is reported only after the file has been processed.
			_progressTracker.ReportProgressForCurrentFile(drawingFilePath);
		}
	}
}
