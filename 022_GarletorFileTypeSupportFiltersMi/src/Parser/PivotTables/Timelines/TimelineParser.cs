/*
 * Runs the dispatching parser over one timeline file with the routes from
 * TimelineDispatcherConfiguration, and then reports progress for it. TimelineRelationRoute calls
 * it once per timelineRef, after setting the path that TimelineRoute copies onto each timeline.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Performs the timeline file (e.g. Excel/timelines/timeline1.xml) parsing.
    /// </summary>
    internal class TimelineParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly TimelineDispatcherConfiguration _configuration;

        public TimelineParser(IFileService fileService,
            DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker,
            TimelineDispatcherConfiguration configuration)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _configuration = configuration;
        }

        public void Parse(string filePath)
        {
            var fileInfo = _fileService.GetFileInfo(filePath);
            // If the file does not exist, nothing is dispatched, no progress is reported, and the
            // caller is not told.
            if(!fileInfo.Exists)
                return;

            // Passed as a factory, so the file is opened only when Process asks for the stream.
            Stream FileStreamGetter() => _fileService.Open(filePath);
            _dispatchingParserService.Process(FileStreamGetter, _configuration);

            _progressTracker.ReportProgressForCurrentFile(filePath);
        }
    }
}
