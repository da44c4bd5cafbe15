/*
 * Writes a translated workbook part into the target archive folder. Execute reads the workbook's
 * relative path from the persistent conversion properties and stops if there is none. Otherwise it
 * stores the sheet references in the worksheet writer context, ensures the target's parent
 * directory exists, and opens a UTF-8 writer at the target. It publishes that writer through
 * WorkbookWriterContext and then runs WorkbookParser over the source part, so routes that the
 * parser triggers, such as WorksheetRoute, can update sheet references and write output through
 * the shared writer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal class WorkbookWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly WorkbookWriterContext _workbookWriterContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        /// <summary>
        /// Called afresh for each property read rather than being cached.
        /// </summary>
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly WorkbookParser _workbookParser;
        private readonly IFileService _fileService;

        public WorkbookWriter(Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
            ExcelWriterContext excelWriterContext, WorkbookWriterContext workbookWriterContext,
            WorksheetWriterContext worksheetWriterContext, WorkbookParser workbookParser,
            IFileService fileService)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _excelWriterContext = excelWriterContext;
            _workbookWriterContext = workbookWriterContext;
            _worksheetWriterContext = worksheetWriterContext;
            _workbookParser = workbookParser;
            _fileService = fileService;
        }

        public void Execute()
        {
            // A null or empty path means there is no workbook part to write, and nothing is
            // created.
            var relativeWorkbookPath = _persistentPropertiesFactory().GetRelativeWorkbookPath();
            if (string.IsNullOrEmpty(relativeWorkbookPath))
            {
                return;
            }
            // Must run before the parser does, because WorksheetRoute updates these stored
            // references while the workbook is processed.
            LoadSheetReferences();
            var targetPath = BuildTargetPath(relativeWorkbookPath);
            EnsureParentDirectoryExists(targetPath);

            ProcessWorkbookFile(targetPath, relativeWorkbookPath);
        }

        private void LoadSheetReferences()
        {
            var sheetReferences = _persistentPropertiesFactory().GetRelativeSheetPaths().ToList();
            _worksheetWriterContext.StoreSheetReferences(sheetReferences);
        }

        private string BuildTargetPath(string relativeWorkbookPath)
        {
            var writerInfo = _excelWriterContext.WriterInformation;
            // For example, a relative path of "xl/workbook.xml" ends up beneath the target archive
            // folder.
            return Path.Combine(writerInfo.TargetArchiveFolderPath, relativeWorkbookPath);
        }

        private void EnsureParentDirectoryExists(string targetPath)
        {
            // The directory info is taken for the target file path, so its Parent is the folder
            // that must hold the file.
            var parentDirectoryInfo = _fileService.GetDirectoryInfo(targetPath).Parent;
            if (!parentDirectoryInfo.Exists)
            {
                parentDirectoryInfo.Create();
            }
        }

        private void ProcessWorkbookFile(string targetPath, string relativeWorkbookPath)
        {
            // The writer is disposed as soon as parsing returns, so the context's writer must not
            // be used after this block.
            using (var textWriter = _fileService.Write(targetPath, Encoding.UTF8))
            {
                var xmlTextWriter = new MarkupWriter(textWriter);
                // Set before Process so every route run by the parser writes into this file.
                _workbookWriterContext.WorkbookWriter = xmlTextWriter;
                _workbookParser.Process(relativeWorkbookPath);
            }
        }
    }
}
