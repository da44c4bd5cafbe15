/*
 * Parses the shared strings part, if present, by handing a stream factory for its path to the
 * dispatching parser service, using a dispatcher configuration supplied by the caller. It then
 * reports progress for that path. The path is read from the shared ExcelParserContext, so it must
 * be set before Process runs; otherwise the call does nothing.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    class SharedStringsParser
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;

        public SharedStringsParser(ExcelParserContext excelParserContext, IFileService fileService, DispatchingParserService dispatchingParserService, 
            ProgressTracker progressTracker)
        {
            _excelParserContext = excelParserContext;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
        }

        public void Process(IDispatcherConfiguration dispatcherConfiguration)
        {
            // A null or empty path means there is no shared strings part, and returning here skips
            // both parsing and the progress report.
            if (string.IsNullOrEmpty(_excelParserContext.SharedStringsPath))
            {
                return;
            }

            // A path that is set but not found by the file service is also skipped silently,
            // without raising an error.
            if (!_fileService.FileExists(_excelParserContext.SharedStringsPath))
            {
                return;
            }

            // The local function opens a new stream each time it is invoked, so the parser service
            // controls when the file is opened.
            Stream StreamObjectProviderDelegate() => _fileService.Open(_excelParserContext.SharedStringsPath);

            _dispatchingParserService.Process(StreamObjectProviderDelegate, dispatcherConfiguration);
            // Progress is reported only after Process returns; if parsing throws, no progress is
            // recorded for this path.
            _progressTracker.ReportProgressForCurrentFile(_excelParserContext.SharedStringsPath);
        }
    }
}
