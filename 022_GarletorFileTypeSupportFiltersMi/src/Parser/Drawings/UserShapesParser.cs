/*
 * Parses one drawing file. If the file exists, the dispatching parser service processes it with
 * the user-shapes route configuration, and progress is then reported for that path. A missing file
 * returns quietly, with no processing and no progress report.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class UserShapesParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly UserShapesDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public UserShapesParser(
            IFileService fileService,
            DispatchingParserService dispatchingParserService,
            UserShapesDispatcherConfiguration dispatcherConfiguration,
            ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string drawingFilePath)
        {
            var fileInfo = _fileService.GetFileInfo(drawingFilePath);
            // A missing file is not an error here; nothing is parsed or reported.
            if (!fileInfo.Exists)
            {
                return;
            }
            // The file is passed as a lambda, so opening it is left to the dispatching service.
            // The configuration decides which routes handle the markup.
            _dispatchingParserService.Process(() => _fileService.Open(drawingFilePath), _dispatcherConfiguration);
            // Reached only after Process returns, so an exception during processing skips the
            // progress report.
            _progressTracker.ReportProgressForCurrentFile(drawingFilePath);
        }
    }
}
