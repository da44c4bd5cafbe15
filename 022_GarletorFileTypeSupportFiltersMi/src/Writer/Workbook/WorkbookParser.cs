using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    /// <summary>
    /// Reads the original workbook part and hands its entities to the workbook writer routes,
    /// which write it into the target with the translated sheet names.
    /// </summary>
    internal class WorkbookParser
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly WorkbookDispatcherConfiguration _workbookDispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;

        public WorkbookParser(ExcelWriterContext excelWriterContext, WorkbookDispatcherConfiguration workbookDispatcherConfiguration,
            IFileService fileService, DispatchingParserService dispatchingParserService)
        {
            _excelWriterContext = excelWriterContext;
            _workbookDispatcherConfiguration = workbookDispatcherConfiguration;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
        }

        /// <summary>
        /// The path is the workbook part's, relative to the package root.
        /// </summary>
        public void Process(string relativeWorkbookPath)
        {
            var originalWorkbookPath = Path.Combine(_excelWriterContext.WriterInformation.ExtractedArchivePath, relativeWorkbookPath);
            _dispatchingParserService.Process(() => _fileService.Open(originalWorkbookPath), _workbookDispatcherConfiguration);
        }
    }
}
