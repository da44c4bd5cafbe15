/*
 * Writes every pivot cache definition part, then every pivot table definition part. Each part is
 * written into the workbook through ExcelTargetFileWriter. Before each part is written, the item
 * is stored as current in the shared context, so the routes run by the dispatcher configuration
 * know which cache or table they are handling. The routes write their output through the markup
 * writer that the callback places in the same context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class PivotTablesWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly PivotTableWriterContext _pivotTableWriterContext;
        private readonly ExcelTargetFileWriter _excelTargetFileWriter;
        private readonly PivotCacheDefinitionDispatcherConfiguration _pivotCacheDefinitionDispatcherConfiguration;
        private readonly PivotTableDefinitionDispatcherConfiguration _pivotTableDefinitionDispatcherConfiguration;

        public PivotTablesWriter(
            ExcelWriterContext excelWriterContext,
            PivotTableWriterContext pivotTableWriterContext,
            ExcelTargetFileWriter excelTargetFileWriter,
            PivotCacheDefinitionDispatcherConfiguration pivotCacheDefinitionDispatcherConfiguration,
            PivotTableDefinitionDispatcherConfiguration pivotTableDefinitionDispatcherConfiguration)
        {
            _excelWriterContext = excelWriterContext;
            _pivotTableWriterContext = pivotTableWriterContext;
            _excelTargetFileWriter = excelTargetFileWriter;
            _pivotCacheDefinitionDispatcherConfiguration = pivotCacheDefinitionDispatcherConfiguration;
            _pivotTableDefinitionDispatcherConfiguration = pivotTableDefinitionDispatcherConfiguration;
        }

        public void Execute()
        {
            // Caches are written first, so changes made to cache objects during that pass, such as
            // RangeSetRoute setting the source type, are already present when the table
            // definitions that refer to those caches are written.
            WritePivotCaches();

            WritePivotTableDefinitions();
        }

        private void WritePivotTableDefinitions()
        {
            foreach (var pivotTable in _pivotTableWriterContext.PivotTables)
            {
                // Must be set before the write call because the table definition routes read it
                // from the context.
                _pivotTableWriterContext.CurrentPivotTable = pivotTable;

                _excelTargetFileWriter.WriteTargetFileRelativeToWorkbook(
                    _excelWriterContext.WriterInformation,
                    pivotTable.TableDefinitionFileRelativePath,
                    _pivotTableDefinitionDispatcherConfiguration,
                    markupWriter => { _pivotTableWriterContext.MarkupWriter = markupWriter; });
            }
        }

        private void WritePivotCaches()
        {
            // PivotCaches is de-duplicated, so a cache shared by several tables gets one
            // definition part.
            foreach (var pivotCache in _pivotTableWriterContext.PivotCaches)
            {
                _pivotTableWriterContext.CurrentPivotCache = pivotCache;

                _excelTargetFileWriter.WriteTargetFileRelativeToWorkbook(
                    _excelWriterContext.WriterInformation,
                    pivotCache.PivotCacheDefinitionFileRelativePath,
                    _pivotCacheDefinitionDispatcherConfiguration,
                    markupWriter => { _pivotTableWriterContext.MarkupWriter = markupWriter; });
            }
        }
    }
}
