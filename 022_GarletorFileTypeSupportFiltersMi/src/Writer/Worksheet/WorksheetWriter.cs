/*
 * Writes every sheet path held in the worksheet writer context into the target package, skipping
 * any sheet whose original part is missing. For each sheet it resets the per-sheet state in the
 * shared worksheet context and opens a UTF-8 target file wrapped in a MarkupWriter stored in that
 * context. It then has the worksheet parser read the original part, and the routes that parser
 * dispatches to write through the stored writer. Nothing is written when the conversion properties
 * give no workbook path.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    /// <summary>
    /// Writes each sheet of the workbook into the target: its original part is read again and the
    /// worksheet writer routes write it with the translated cells, sheet names, hyphens, headers
    /// and footers and the rest. The sheets are those the workbook writer stored.
    /// </summary>
    internal class WorksheetWriter : IArchivePartWriter
    {
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly MarkupWriterContext _markupWriterContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly WorksheetParser _worksheetParser;
        private readonly IFileService _fileService;

        public WorksheetWriter(Func<IPersistentFileConversionProperties> persistentPropertiesFactory, ExcelWriterContext excelWriterContext,
            MarkupWriterContext markupWriterContext, WorksheetWriterContext worksheetWriterContext, WorksheetParser worksheetParser,
            IFileService fileService)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _excelWriterContext = excelWriterContext;
            _markupWriterContext = markupWriterContext;
            _worksheetWriterContext = worksheetWriterContext;
            _worksheetParser = worksheetParser;
            _fileService = fileService;
        }

        public void Execute()
        {
            if (string.IsNullOrEmpty(_persistentPropertiesFactory().GetRelativeWorkbookPath()))
            {
                return;
            }

            var writerInformation = _excelWriterContext.WriterInformation;
            foreach (var relativeWorksheetPath in _worksheetWriterContext.WorksheetRelativePaths)
            {
                // Sheet paths are relative to the workbook's folder, in both the extracted
                // original and the target.
                var originalPath = Path.Combine(ArchivePaths.WorkbookDirectory(writerInformation.ExtractedArchivePath), relativeWorksheetPath);
                if (!_fileService.FileExists(originalPath))
                {
                    continue;
                }

                var targetPath = Path.Combine(ArchivePaths.WorkbookDirectory(writerInformation.TargetArchiveFolderPath), relativeWorksheetPath);
                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                WriteWorksheet(relativeWorksheetPath, targetPath);
            }
        }

        private void WriteWorksheet(string relativeWorksheetPath, string targetPath)
        {
            // The path and read positions are set before parsing because routes read them from the
            // shared context; LegacyDrawingRoute, for one, keys on the path. Resetting the row to
            // 0 and the cell to its default keeps the previous sheet's positions out of this one.
            _worksheetWriterContext.RelativeWorksheetPath = relativeWorksheetPath;
            _worksheetWriterContext.LastReadRowId = 0;
            _worksheetWriterContext.LastReadCellReference = default(CellReference);
            using (var textWriter = _fileService.Write(targetPath, Encoding.UTF8))
            {
                _worksheetWriterContext.WorksheetWriter = new MarkupWriter(textWriter);
                _worksheetParser.Process(relativeWorksheetPath);
            }

            // Cleared once the file is closed, so the context holds no writer whose underlying
            // text writer has been disposed.
            _worksheetWriterContext.WorksheetWriter = null;
        }
    }
}
