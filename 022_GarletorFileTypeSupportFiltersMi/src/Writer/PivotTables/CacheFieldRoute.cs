/*
 * Renames fields in the pivot cache definition being written. It matches each start or empty
 * cacheField tag and decodes that field's name attribute. The translated name comes from one of
 * two places: the translated columns of the cache's source table, or the shared string now held by
 * the field's header cell in the source range. An unchanged or unavailable name leaves the tag
 * unhandled. An empty translation also leaves the tag unhandled and reports a warning. Otherwise
 * the route stores the new name on every pivot table of this cache and writes a cloned tag with
 * the escaped name.
 */
using System;
using System.Linq;
using System.Net;
using System.Security;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    /// <summary>
    /// Writes each field of the pivot cache being written with the name its source gives it in
    /// the translated workbook: the header cell of its column in the source range, or the
    /// translated column of the source table. The new name is kept on the pivot tables of the
    /// cache, whose fields refer to it. A header cell translated into an empty name keeps the
    /// original, and the translator is told.
    /// </summary>
    internal class CacheFieldRoute : IRoute<Entity>
    {
        private const string NameAttribute = "name";
        private const string MessageOrigin = "SpreadsheetML v. 1";

        private readonly PivotTableWriterContext _pivotTableWriterContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly SharedStringsWriterContext _sharedStringsWriterContext;
        private readonly SharedStringTextFilter _sharedStringTextFilter;
        /// <summary>
        /// Invoked only when a warning is reported, so the reporter is resolved at that moment
        /// rather than when the route is built.
        /// </summary>
        private readonly Func<MessageReporterService> _messageReporterFactory;
        private readonly TableWriterContext _tableWriterContext;

        public CacheFieldRoute(PivotTableWriterContext pivotTableWriterContext, WorksheetWriterContext worksheetWriterContext,
            SharedStringsWriterContext sharedStringsWriterContext, SharedStringTextFilter sharedStringTextFilter,
            Func<MessageReporterService> messageReporterFactory, TableWriterContext tableWriterContext)
        {
            _pivotTableWriterContext = pivotTableWriterContext;
            _worksheetWriterContext = worksheetWriterContext;
            _sharedStringsWriterContext = sharedStringsWriterContext;
            _sharedStringTextFilter = sharedStringTextFilter;
            _messageReporterFactory = messageReporterFactory;
            _tableWriterContext = tableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags never match, and nor do fields when no pivot cache is being written.
            return entity.LocalNameIs("cacheField") && entity.IsStartOrEmptyTag() && _pivotTableWriterContext.CurrentPivotCache != null;
        }

        public void Handle(Entity entity)
        {
            // Runs before any early return, so the counter advances for every field, renamed or
            // not.
            _pivotTableWriterContext.IncrementCacheFieldItemIndex();
            // A missing attribute becomes empty text. For example, "R&amp;D" decodes to "R&D"
            // before it is compared.
            var originalName = WebUtility.HtmlDecode(entity.GetAttributeValue(NameAttribute) ?? string.Empty);
            var translatedName = GetTranslatedName(originalName);
            // Returns without setting IsEntityHandled, so the tag stays unhandled by this route.
            if (translatedName == null || translatedName == originalName)
            {
                return;
            }

            if (translatedName.Length == 0)
            {
                // The original name stays in place, and the warning names it.
                _messageReporterFactory().ReportMessage(MessageOrigin, ErrorLevel.Warning,
                    string.Format(ExcelStringResources.PivotTableSourceCellEmptyError, originalName));
                return;
            }

            StoreTranslationOnPivotTables(originalName, translatedName);
            var writtenEntity = entity.Clone();
            // Escapes the name again for XML. For example, "R&D" is written as "R&amp;D".
            writtenEntity.SetAttribute(NameAttribute, SecurityElement.Escape(translatedName));
            _pivotTableWriterContext.MarkupWriter.Write(writtenEntity.ToString());
            _pivotTableWriterContext.IsEntityHandled = true;
        }

        /// <summary>
        /// Null where the source gives no new name.
        /// </summary>
        private string GetTranslatedName(string originalName)
        {
            // A table source takes precedence. The sheet and cell are used only when TableId is
            // empty.
            var source = _pivotTableWriterContext.CurrentPivotCache.Source;
            if (!string.IsNullOrEmpty(source.TableId))
            {
                var table = _tableWriterContext.Tables.FirstOrDefault(candidate => candidate.Name == source.TableId);
                // Columns are matched ignoring case, so a field "SALES" takes the translation of a
                // column "Sales".
                return _tableWriterContext.GetTranslatedColumns(table?.Id)
                    .FirstOrDefault(column => string.Equals(column.OriginalName, originalName, StringComparison.OrdinalIgnoreCase))?.TranslatedName;
            }

            var sheetPath = source.SheetReference?.RelativePath;
            // Null when the sheet path, the current field's cell or a shared string at that cell
            // is missing.
            if (sheetPath == null || !_pivotTableWriterContext.TryGetCurrentCacheFieldCell(out var cellReference) ||
                !_sharedStringsWriterContext.TryGetSharedString(new ExtendedCellReference(cellReference, sheetPath), out var sharedString))
            {
                return null;
            }

            return _sharedStringTextFilter.GetText(sharedString);
        }

        private void StoreTranslationOnPivotTables(string originalName, string translatedName)
        {
            var cacheDefinition = _pivotTableWriterContext.CurrentPivotCache.PivotCacheDefinitionFileRelativePath;
            // Only pivot tables whose cache definition path equals the current cache's path are
            // changed.
            foreach (var pivotTable in _pivotTableWriterContext.PivotTables.Where(table => table.PivotCache.PivotCacheDefinitionFileRelativePath == cacheDefinition))
            {
                // A name is stored only where GetFieldTranslation returns the empty string. Any
                // other answer leaves that pivot table as it is.
                if (pivotTable.GetFieldTranslation(originalName) == string.Empty)
                {
                    pivotTable.StoreTranslatedFieldName(originalName, translatedName);
                }
            }
        }
    }
}
