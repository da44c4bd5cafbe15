/*
 * Parses one legacy drawing part: when the file exists, the dispatching parser service reads it
 * through a stream factory with the legacy drawing dispatcher configuration, and progress is then
 * reported for that path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class LegacyDrawingParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly LegacyDrawingDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public LegacyDrawingParser(IFileService fileService, DispatchingParserService dispatchingParserService, LegacyDrawingDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string legacyDrawingFilePath)
        {
            IFileInfo fileInfo = _fileService.GetFileInfo(legacyDrawingFilePath);
            // A missing file ends the call quietly, with no parsing and no progress report.
            if(!fileInfo.Exists)
            {
                return;
            }

            // Opening is deferred: the service receives a factory and opens the stream itself when
            // it invokes it.
            var streamFactory = new System.Func<System.IO.Stream>(() =>
            {
                return _fileService.Open(legacyDrawingFilePath);
            });
            _dispatchingParserService.Process(streamFactory, _dispatcherConfiguration);

            // Reported only after processing returns, so an exception from processing skips the
            // report.
            _progressTracker.ReportProgressForCurrentFile(legacyDrawingFilePath);
        }
    }
}
