/*
 * Renames each column of the current table to the text its header cell has in the translated
 * sheet. The table route has already read the table's id, range and header flag, and reset the
 * column index. Each tableColumn element takes the next index, which finds its header cell. That
 * cell's translated shared string, reduced to plain text, becomes the column's new name. The name
 * is stored by table id for the formula updater, and a clone of the element is written with it.
 */
using System;
using System.Net;
using System.Security;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    /// <summary>
    /// Writes each column of the table being written with the name its header cell has in the
    /// translated sheet, as Excel requires the two to be the same; the new name is kept for the
    /// formulas that refer to the column. A header cell translated into an empty name keeps the
    /// original name, and the translator is told.
    /// </summary>
    internal class TableColumnRoute : IRoute<Entity>
    {
        private const string NameAttribute = "name";
        /// <summary>
        /// Origin given with the warning for an empty column name.
        /// </summary>
        private const string MessageOrigin = "SpreadsheetML v. 1";

        private readonly TableWriterContext _tableWriterContext;
        private readonly SharedStringsWriterContext _sharedStringsWriterContext;
        private readonly SharedStringTextFilter _sharedStringTextFilter;
        private readonly Func<MessageReporterService> _messageReporterFactory;

        public TableColumnRoute(TableWriterContext tableWriterContext, SharedStringsWriterContext sharedStringsWriterContext,
            SharedStringTextFilter sharedStringTextFilter, Func<MessageReporterService> messageReporterFactory)
        {
            _tableWriterContext = tableWriterContext;
            _sharedStringsWriterContext = sharedStringsWriterContext;
            _sharedStringTextFilter = sharedStringTextFilter;
            _messageReporterFactory = messageReporterFactory;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start or empty tableColumn tags read while a table is current are handled.
            return entity.LocalNameIs("tableColumn") && entity.IsStartOrEmptyTag() && _tableWriterContext.CurrentTable != null;
        }

        public void Handle(Entity entity)
        {
            // The index advances before any early return, so each tableColumn keeps its position
            // even when it is skipped.
            var columnIndex = _tableWriterContext.CurrentColumnIndex++;
            var table = _tableWriterContext.CurrentTable;
            // With a hidden header row, or a ref that did not parse and left the default range, no
            // header cell can be found and the element is left alone.
            if (table.IsHeaderRowHidden || table.CellRange.Equals(default(CellRange)))
            {
                return;
            }

            // The header cell lies in the range's first row, offset by the column index. For ref
            // B3:D10, index 2 gives column 2 + 2 = 4, which is D3.
            var headerCell = new CellReference(new ColumnReference(table.CellRange.StartCell.ColumnReference.Number + columnIndex),
                table.CellRange.StartCell.RowNumber);
            // A header cell with no translated shared string leaves the column's name unchanged.
            if (!_sharedStringsWriterContext.TryGetSharedString(new ExtendedCellReference(headerCell, table.SheetRelativePath), out var sharedString))
            {
                return;
            }

            // The attribute is decoded so the stored original name is plain text, like the
            // translated name. A missing name counts as empty.
            var originalName = WebUtility.HtmlDecode(entity.GetAttributeValue(NameAttribute) ?? string.Empty);
            var translatedName = _sharedStringTextFilter.GetText(sharedString);
            // An empty translated name is reported as a warning. The element is not handled here
            // and no translated column is stored.
            if (string.IsNullOrEmpty(translatedName))
            {
                _messageReporterFactory().ReportMessage(MessageOrigin, ErrorLevel.Warning,
                    string.Format(ExcelStringResources.TableColumnNameEmptyError, originalName));
                return;
            }

            // Stored by the table id, so the formulas that refer to this table's columns can be
            // updated.
            _tableWriterContext.StoreTranslatedColumn(table.Id, originalName, translatedName);
            var writtenEntity = entity.Clone();
            // The plain text is escaped with SecurityElement.Escape because it goes straight into
            // an attribute value.
            writtenEntity.SetAttribute(NameAttribute, SecurityElement.Escape(translatedName));
            _tableWriterContext.MarkupWriter.Write(writtenEntity.ToString());
            _tableWriterContext.IsEntityHandled = true;
        }
    }
}
