/*
 * Writes the slicer and slicer cache parts of the workbook archive after translation. Execute
 * first rewrites each slicer file recorded in SlicersWriterContext through the slicer routes, then
 * each cache definition file through the cache routes. For each file it passes TargetFileWriter a
 * function that builds the part path and a callback. The callback stores that part's markup writer
 * in the shared context, and the routes write through it.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    class TableSlicersWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly SlicersWriterContext _slicersWriterContext;
        private readonly SlicersDispatcherConfiguration _slicersDispatcherConfiguration;
        private readonly SlicerCacheDispatcherConfiguration _slicerCacheDispatcherConfiguration;
        private readonly Core.Infrastructure.TargetFileWriter _targetFileWriter;

        public TableSlicersWriter(ExcelWriterContext excelWriterContext, SlicersWriterContext slicersWriterContext,
            SlicersDispatcherConfiguration slicersDispatcherConfiguration, Core.Infrastructure.TargetFileWriter targetFileWriter, SlicerCacheDispatcherConfiguration slicerCacheDispatcherConfiguration)
        {
            _excelWriterContext = excelWriterContext;
            _slicersWriterContext = slicersWriterContext;
            _slicersDispatcherConfiguration = slicersDispatcherConfiguration;
            _targetFileWriter = targetFileWriter;
            _slicerCacheDispatcherConfiguration = slicerCacheDispatcherConfiguration;
        }

        public void Execute()
        {
            // Both passes use the single SlicersWriterContext.MarkupWriter, and the callback given
            // for each part replaces it with that part's writer.
            WriteSlicers();
            WriteSlicerCache();
        }

        private void WriteSlicerCache()
        {
            var writerInformation = _excelWriterContext.WriterInformation;
            // The paths come from definitions stored by cache file path, including those added
            // through AddSlicer; an empty set writes nothing.
            foreach (var slicerFileRelativePath in _slicersWriterContext.GetSlicerCacheFilePaths())
            {
                _targetFileWriter.WriteTargetFile(writerInformation,
                    archivePath => BuildSlicerFilePath(archivePath, slicerFileRelativePath),
                    _slicerCacheDispatcherConfiguration,
                    markupWriter => _slicersWriterContext.MarkupWriter = markupWriter);
            }
        }

        private void WriteSlicers()
        {
            var writerInformation = _excelWriterContext.WriterInformation;
            // One part is written per distinct slicer file path, so a path with several slicers is
            // written once.
            foreach (var slicerFileRelativePath in _slicersWriterContext.GetSlicerFileRelativePaths())
            {
                _targetFileWriter.WriteTargetFile(writerInformation,
                    archivePath => BuildSlicerFilePath(archivePath, slicerFileRelativePath),
                    _slicersDispatcherConfiguration,
                    markupWriter => _slicersWriterContext.MarkupWriter = markupWriter);
            }
        }

        private static string BuildSlicerFilePath(string archivePath, string slicerFileRelativePath)
        {
            // The relative path is joined to the workbook directory derived from the archive path.
            // If the relative path is rooted, Path.Combine returns it unchanged.
            string workbookDirectory = ArchivePaths.WorkbookDirectory(archivePath);
            return Path.Combine(workbookDirectory, slicerFileRelativePath);
        }
    }
}
