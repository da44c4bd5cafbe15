/*
 * Rewrites the cell values of a worksheet as its markup entities pass through the route. At each
 * cell start tag, HandleCellStart records the cell's reference and sets flags that stay in force
 * for the entities after it, until the next cell start. CanHandle uses those flags to claim the
 * text of a v element or the content of an is element. Handle writes the replacement through the
 * worksheet writer and marks the entity handled; an entity that is not marked handled keeps its
 * original markup. The indexes written come from the shared strings writer context, which adds
 * original strings to the new table for cells that have no translation.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
    /// <summary>
    /// Writes the value of each cell that holds a shared string: the index, in the new shared
    /// string table, of its translation, or of its original string where it has none. A number
    /// cell translated into text becomes a shared string cell, and so does a translated inline
    /// string cell: its inline string (is) gives way to the value of the translation's index.
    /// </summary>
    internal class StringCellWriterRoute : IRoute<Entity>
    {
        /// <summary>
        /// The SpreadsheetML cell type attribute; its values below mark shared and inline string
        /// cells.
        /// </summary>
        private const string CellDataTypeAttribute = "t";
        private const string SharedStringDataType = "s";
        private const string InlineStringDataType = "inlineStr";

        private readonly DispatchContext _dispatchContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly SharedStringsWriterContext _sharedStringsWriterContext;
        private readonly SharedStringsParserContext _sharedStringsParserContext;
        /// <summary>
        /// Reset at every cell start tag and used for the entities of that cell that follow.
        /// </summary>
        private ExtendedCellReference _currentCellReference;
        private bool _currentCellIsSharedString;
        private bool _currentCellBecomesSharedString;
        private bool _currentCellIsTranslatedInlineString;
        private string _currentCellNamespacePrefix;

        public StringCellWriterRoute(DispatchContext dispatchContext, EntityScopeContext entityScopeContext,
            WorksheetWriterContext worksheetWriterContext, SharedStringsWriterContext sharedStringsWriterContext,
            SharedStringsParserContext sharedStringsParserContext)
        {
            _dispatchContext = dispatchContext;
            _entityScopeContext = entityScopeContext;
            _worksheetWriterContext = worksheetWriterContext;
            _sharedStringsWriterContext = sharedStringsWriterContext;
            _sharedStringsParserContext = sharedStringsParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // && binds tighter than ||, so there are three cases: any cell start, v text of a cell
            // that is or becomes a shared string, and any entity within the is of a translated
            // inline string.
            return entity.LocalNameIs("c") && entity.IsStartOrEmptyTag()
                   || entity.EntityType == EntityType.Text && (_currentCellIsSharedString || _currentCellBecomesSharedString) && _entityScopeContext.IsInScope("c", "v")
                   || _currentCellIsTranslatedInlineString && _entityScopeContext.PreviousScope("is") != null;
        }

        public void Handle(Entity entity)
        {
            // Checked first, so the flags left over from the previous cell are replaced before
            // anything of this cell is judged.
            if (entity.LocalNameIs("c") && entity.IsStartOrEmptyTag())
            {
                HandleCellStart(entity);
                return;
            }

            if (_currentCellIsTranslatedInlineString)
            {
                ReplaceInlineString(entity);
                return;
            }

            // A number cell's v holds a number, not an index, so it can only take the
            // translation's index and has no original string to fall back on.
            var index = _currentCellBecomesSharedString ? TranslatedIndex() : SharedStringIndex(entity.Value);
            // With no index the entity is not marked handled and keeps its original value.
            if (index == null)
            {
                return;
            }

            // Invariant culture, so the digits written never depend on the culture of the machine.
            _worksheetWriterContext.WorksheetWriter.Write(index.Value.ToString(CultureInfo.InvariantCulture));
            _dispatchContext.SetEntityHandled();
        }

        private void HandleCellStart(Entity entity)
        {
            // Together with the worksheet path, so the same address on two sheets stays two cells.
            _currentCellReference = new ExtendedCellReference(_worksheetWriterContext.LastReadCellReference, _worksheetWriterContext.RelativeWorksheetPath);
            // A missing t yields the empty string; in SpreadsheetML a cell without t is a number,
            // like t="n".
            var dataType = entity.GetAttributeValueOrEmpty(CellDataTypeAttribute);
            _currentCellNamespacePrefix = entity.NamespacePrefix;
            _currentCellIsSharedString = dataType == SharedStringDataType;
            var hasTranslation = _sharedStringsWriterContext.TryGetSharedString(_currentCellReference, out _);
            // E.g. <c r="B2"><v>42</v></c> with a translation becomes a shared string cell; a cell
            // of any other type, such as a boolean, never does.
            _currentCellBecomesSharedString = !_currentCellIsSharedString && (dataType == string.Empty || dataType == "n") && hasTranslation;
            _currentCellIsTranslatedInlineString = dataType == InlineStringDataType && hasTranslation;
            // Cells that keep their type let their start tag through unchanged.
            if (!_currentCellBecomesSharedString && !_currentCellIsTranslatedInlineString)
            {
                return;
            }

            // The clone leaves the read entity alone; the t attribute is added to a number cell
            // and overwritten on an inline string cell.
            var cellStart = entity.Clone();
            cellStart.AddOrSetAttribute(CellDataTypeAttribute, SharedStringDataType);
            _worksheetWriterContext.WorksheetWriter.Write(cellStart.ToString());
            _dispatchContext.SetEntityHandled();
        }

        /// <summary>
        /// The inline string is left out; in its place comes the value with the index of the
        /// cell's translation.
        /// </summary>
        private void ReplaceInlineString(Entity entity)
        {
            // Every entity within the is is marked handled, so the inline string never reaches the
            // output.
            _dispatchContext.SetEntityHandled();
            if (!entity.LocalNameIs("is") || !entity.IsStartOrEmptyTag())
            {
                return;
            }

            // The cell's prefix is reused so the new element matches it, e.g. "x:v" inside "x:c".
            var valueName = string.IsNullOrEmpty(_currentCellNamespacePrefix) ? "v" : _currentCellNamespacePrefix + ":v";
            _worksheetWriterContext.WorksheetWriter.Write("<" + valueName + ">" + TranslatedIndex().Value.ToString(CultureInfo.InvariantCulture) + "</" + valueName + ">");
        }

        private int? TranslatedIndex()
        {
            return _sharedStringsWriterContext.TryGetSharedStringIndex(_currentCellReference, out var index) ? index : null;
        }

        /// <summary>
        /// A cell without a translation takes its original string into the new table.
        /// </summary>
        private int? SharedStringIndex(string originalValue)
        {
            // A translated cell already has an index in the new table.
            if (_sharedStringsWriterContext.TryGetSharedStringIndex(_currentCellReference, out var index))
            {
                return index;
            }

            // A value that is not an integer leaves the cell unchanged.
            if (!int.TryParse(originalValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var originalIndex))
            {
                return null;
            }

            // E.g. original v "7": the markup of the original item 7 is added to the new table for
            // this cell, and the index it gets there is written.
            var originalMarkup = _sharedStringsParserContext.GetSharedStringMarkup(originalIndex);
            return originalMarkup == null ? null : _sharedStringsWriterContext.AddSharedStringForCell(originalMarkup, _currentCellReference);
        }
    }
}
