/*
 * Resolves an original sheet part in the unpacked package and runs it through the dispatching
 * parser with the worksheet dispatcher configuration.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    /// <summary>
    /// Reads an original sheet part and hands its entities to the worksheet writer routes.
    /// </summary>
    internal class WorksheetParser
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly WorksheetDispatcherConfiguration _worksheetDispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;

        public WorksheetParser(ExcelWriterContext excelWriterContext, WorksheetDispatcherConfiguration worksheetDispatcherConfiguration,
            IFileService fileService, DispatchingParserService dispatchingParserService)
        {
            _excelWriterContext = excelWriterContext;
            _worksheetDispatcherConfiguration = worksheetDispatcherConfiguration;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
        }

        /// <summary>
        /// The path is the sheet's, relative to the workbook's folder.
        /// </summary>
        public void Process(string relativeWorksheetPath)
        {
            // The path is joined to the workbook's folder inside the extracted package, not to the
            // package root, so "worksheets/sheet1.xml" is found beside the workbook part.
            var originalPath = Path.Combine(ArchivePaths.WorkbookDirectory(_excelWriterContext.WriterInformation.ExtractedArchivePath), relativeWorksheetPath);
            // The file is not opened here. The parser service is given a function that opens it,
            // together with the configuration whose routes receive the entities.
            _dispatchingParserService.Process(() => _fileService.Open(originalPath), _worksheetDispatcherConfiguration);
        }
    }
}
