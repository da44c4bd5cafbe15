/*
 * Parses one chart part of a workbook: if the file exists, it passes the dispatching service a way
 * to open it along with the chart dispatcher configuration, then reports progress for that path.
 * The routes in the configuration do the reading, while this class checks that the file exists and
 * orders the two calls.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ChartDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public ChartParser(IFileService fileService, DispatchingParserService dispatchingParserService, ChartDispatcherConfiguration dispatcherConfiguration, ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string chartFilePath)
        {
            // A missing file is skipped silently, with no parsing and no progress report.
            IFileInfo chartFileInfo = _fileService.GetFileInfo(chartFilePath);
            if (chartFileInfo.Exists)
            {
                // A factory is passed rather than an open stream, so the dispatching service
                // decides when the file is opened.
                _dispatchingParserService.Process(() => _fileService.Open(chartFilePath), _dispatcherConfiguration);
                _progressTracker.ReportProgressForCurrentFile(chartFilePath);
            }
        }
    }
}
