/*
 * Writes every table part collected in TableWriterContext back into the target archive. For each
 * table it first sets CurrentTable, so the routes that run during the write read the right table.
 * It then asks ExcelTargetFileWriter to write the file at the table's workbook-relative path,
 * using the table dispatcher configuration. The callback stores the markup writer on the shared
 * context, which is how routes emit their output.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TablesWriter: IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly TableWriterContext _tableWriterContext;
        private readonly TableDispatcherConfiguration _tableDispatcherConfiguration;
        private readonly ExcelTargetFileWriter _excelTargetFileWriter;

        public TablesWriter(ExcelWriterContext excelWriterContext, TableWriterContext tableWriterContext, TableDispatcherConfiguration tableDispatcherConfiguration, ExcelTargetFileWriter excelTargetFileWriter)
        {
            _excelWriterContext = excelWriterContext;
            _tableWriterContext = tableWriterContext;
            _tableDispatcherConfiguration = tableDispatcherConfiguration;
            _excelTargetFileWriter = excelTargetFileWriter;
        }

        public void Execute()
        {
            foreach(var table in _tableWriterContext.Tables)
            {
                // This must come before the write call, because routes such as
                // TotalsRowFormulaRoute look up translated columns by CurrentTable.Id.
                _tableWriterContext.CurrentTable = table;
                _excelTargetFileWriter.WriteTargetFileRelativeToWorkbook(_excelWriterContext.WriterInformation, table.TableFileRelativePath, _tableDispatcherConfiguration, (markupWriter) =>
                {
                    // This replaces the previous table's writer, so routes always write into the
                    // file currently being produced.
                    _tableWriterContext.MarkupWriter = markupWriter;
                });
            }
        }
    }
}
