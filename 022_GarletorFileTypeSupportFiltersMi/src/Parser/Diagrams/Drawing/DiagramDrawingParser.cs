/*
 * Parses one diagram drawing part. It checks that the file exists, runs the dispatching parser
 * over it with the drawing dispatcher configuration, and then reports progress for that path. A
 * missing file is skipped silently, and no progress is reported for it.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramDrawingParser
	{
		private readonly IFileService _fileService;
		private readonly DispatchingParserService _dispatchingParserService;
		private readonly DiagramDrawingDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;

		public DiagramDrawingParser(IFileService fileService,
			DispatchingParserService dispatchingParserService,
			DiagramDrawingDispatcherConfiguration dispatcherConfiguration,
			ProgressTracker progressTracker)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
		}

		public void Parse(string diagramDrawingFilePath)
		{
			var diagramDataFileInfo = _fileService.GetFileInfo(diagramDrawingFilePath);
			if (!diagramDataFileInfo.Exists)
			{
				return;
			}

			// The stream is passed as a factory that captures the path, so
			// DispatchingParserService decides when to open it.
			var streamFunc = new Func<Stream>(() => _fileService.Open(diagramDrawingFilePath));

			_dispatchingParserService.Process(streamFunc, _dispatcherConfiguration);

			// Progress is reported only after Process returns, so an exception during parsing
			// skips it.
			_progressTracker.ReportProgressForCurrentFile(diagramDrawingFilePath);
		}
	}
}
