/*
 * Runs the dispatching parser over one timeline cache file, using the routes from
 * TimelineCacheDispatcherConfiguration, and then reports progress for that file.
 * TimelineCacheRelationRoute calls it with the full target path of a workbook relationship.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
	/// <summary>
	/// Parses the timelineCache.xml file.
	/// </summary>
	internal class TimelineCacheParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly TimelineCacheDispatcherConfiguration _configuration;

        public TimelineCacheParser(IFileService fileService,
            DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker,
            TimelineCacheDispatcherConfiguration configuration)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _configuration = configuration;
        }

        public void Parse(string timelineCacheFilePath)
		{
            var fileInfo = _fileService.GetFileInfo(timelineCacheFilePath);
            // A missing file is skipped silently: nothing is dispatched and no progress is
            // reported.
            if(!fileInfo.Exists)
                return;

            // The service receives a factory rather than an open stream, so the file is opened
            // only when Process calls the factory.
            Stream FileStreamGetter() => _fileService.Open(timelineCacheFilePath);
            _dispatchingParserService.Process(FileStreamGetter, _configuration);
            _progressTracker.ReportProgressForCurrentFile(timelineCacheFilePath);
		}
	}
}
