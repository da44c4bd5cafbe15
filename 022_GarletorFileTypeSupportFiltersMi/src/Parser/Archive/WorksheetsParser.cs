using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    /// <summary>
    /// Reads the sheets of the workbook in the order the workbook lists them. Each sheet is
    /// current in the parser context while it is read: its pre-process message comes before its
    /// entities, its post-process message (which outputs what was gathered in its grid) after
    /// them. Hidden sheets are read only when hidden content is processed.
    /// </summary>
    internal class WorksheetsParser
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;

        public WorksheetsParser(ExcelParserContext excelParserContext, IFileService fileService,
            DispatchingParserService dispatchingParserService, ProgressTracker progressTracker)
        {
            _excelParserContext = excelParserContext;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
        }

        /// <summary>
        /// A first read of every sheet, before any is processed, for what a sheet's content may
        /// refer to in another sheet (data validation lists).
        /// </summary>
        public void PreReadSheets(IDispatcherConfiguration preReadConfiguration)
        {
            foreach (var sheetReference in _excelParserContext.SheetReferences)
            {
                if (!MustProcess(sheetReference))
                {
                    continue;
                }

                _excelParserContext.SetCurrentSheet(sheetReference);
                _dispatchingParserService.Process(() => _fileService.Open(sheetReference.Path), preReadConfiguration);
            }
        }

        public void Process(IDispatcherConfiguration dispatcherConfiguration)
        {
            foreach (var sheetReference in _excelParserContext.SheetReferences)
            {
                if (!MustProcess(sheetReference))
                {
                    continue;
                }

                _excelParserContext.SetCurrentSheet(sheetReference);

                var dispatcher = new Dispatcher();
                dispatcherConfiguration.Configure(dispatcher);
                dispatcher.Publish(new PreProcessWorksheet(sheetReference));
                _dispatchingParserService.Process(() => _fileService.Open(sheetReference.Path), dispatcher);
                dispatcher.Publish(new PostProcessWorksheet(sheetReference));

                _progressTracker.ReportProgressForCurrentFile(sheetReference.Path);
            }
        }

        private bool MustProcess(SheetReference sheetReference)
        {
            if (string.IsNullOrEmpty(sheetReference.Path) || !_fileService.FileExists(sheetReference.Path))
            {
                return false;
            }

            return !sheetReference.IsHidden || _excelParserContext.Settings.CommonSettings.ProcessHiddenContent;
        }
    }
}
