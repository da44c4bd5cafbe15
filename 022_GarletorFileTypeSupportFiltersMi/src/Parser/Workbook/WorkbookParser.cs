/*
 * Parses the workbook part in one pass. It takes the path already stored in ExcelParserContext,
 * has DispatchingParserService read that file with the given dispatcher configuration, and then
 * reports progress for that path. The path must be in the context before Process is called. The
 * configuration decides which routes receive the workbook's entities.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    /// <summary>
    /// Reads the workbook part: its properties, its sheets (names, ids and states, by relationship
    /// id) and its defined names.
    /// </summary>
    internal class WorkbookParser
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;

        public WorkbookParser(ExcelParserContext excelParserContext, IFileService fileService,
            DispatchingParserService dispatchingParserService, ProgressTracker progressTracker)
        {
            _excelParserContext = excelParserContext;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
        }

        public void Process(IDispatcherConfiguration dispatcherConfiguration)
        {
            var workbookPath = _excelParserContext.WorkbookPath;
            // The file is opened through a lambda, so DispatchingParserService receives a way to
            // open the stream rather than an open stream. The path is first copied to a local, so
            // the lambda uses the value read at the start of Process.
            _dispatchingParserService.Process(() => _fileService.Open(workbookPath), dispatcherConfiguration);
            // Progress is reported only after dispatching returns. An exception thrown while
            // reading therefore skips the report.
            _progressTracker.ReportProgressForCurrentFile(workbookPath);
        }
    }
}
