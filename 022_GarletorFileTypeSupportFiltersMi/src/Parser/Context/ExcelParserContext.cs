using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Relationships = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context
{
    /// <summary>
    /// Shared state of one workbook read: where its parts are, its sheets (in the order the
    /// workbook lists them) with the one being read, the merged ranges of each sheet, the data
    /// validation information gathered over the sheets, the settings and the source language.
    /// </summary>
    internal class ExcelParserContext : ISourceLanguageProvider
    {
        private readonly Dictionary<string, SheetReference> _sheetReferencesByRelationshipId = new Dictionary<string, SheetReference>();
        private readonly List<SheetReference> _sheetReferencesInWorkbookOrder = new List<SheetReference>();
        private readonly Dictionary<string, List<CellRange>> _mergedRangesBySheetPath = new Dictionary<string, List<CellRange>>();

        public ExcelParserContext()
        {
            Settings = new ExcelSettings();
            WorkbookProperties = new WorkbookProperties();
            DataValidationInfo = new DataValidationParserInfo();
        }

        public virtual ExcelSettings Settings { get; }

        public Language SourceLanguage { get; set; }

        /// <summary>
        /// The full path of the workbook part in the unpacked package.
        /// </summary>
        public string WorkbookPath { get; set; }

        /// <summary>
        /// The full path of the shared strings part, or null when the workbook has none.
        /// </summary>
        public string SharedStringsPath { get; set; }

        public Relationships WorkbookRelationships { get; set; }

        public WorkbookProperties WorkbookProperties { get; }

        public DataValidationParserInfo DataValidationInfo { get; }

        /// <summary>
        /// The sheet being read.
        /// </summary>
        public Sheet CurrentSheet { get; private set; }

        /// <summary>
        /// The sheets the workbook part lists, in its order.
        /// </summary>
        public IEnumerable<SheetReference> SheetReferences => _sheetReferencesInWorkbookOrder;

        /// <summary>
        /// Keeps a sheet part the workbook's relationships name; the workbook part's sheet entry
        /// completes it later by the relationship id.
        /// </summary>
        public void Store(SheetReference sheetReference)
        {
            _sheetReferencesByRelationshipId[sheetReference.RelationshipId] = sheetReference;
        }

        /// <summary>
        /// Completes the sheet of the relationship id with what the workbook part says of it; the
        /// sheets are read in the order of these calls. A sheet entry whose relationship names no
        /// part is left out.
        /// </summary>
        public void UpdateSheetReference(string relationshipId, uint sheetId, string sheetName, bool isHidden)
        {
            if (relationshipId == null || !_sheetReferencesByRelationshipId.TryGetValue(relationshipId, out var sheetReference))
            {
                return;
            }

            sheetReference.SheetId = sheetId;
            sheetReference.Name = sheetName;
            sheetReference.IsHidden = isHidden;
            if (!_sheetReferencesInWorkbookOrder.Contains(sheetReference))
            {
                _sheetReferencesInWorkbookOrder.Add(sheetReference);
            }
        }

        /// <summary>
        /// Starts reading a sheet: its cells are kept in row order.
        /// </summary>
        public void SetCurrentSheet(SheetReference sheetReference)
        {
            CurrentSheet = new Sheet(sheetReference, new RowFirstCellReferenceComparer());
        }

        /// <summary>
        /// Keeps a merged range of the sheet being read.
        /// </summary>
        public void AddMergedRange(CellRange mergedRange)
        {
            var sheetPath = CurrentSheet.Reference.Path ?? string.Empty;
            if (!_mergedRangesBySheetPath.TryGetValue(sheetPath, out var mergedRanges))
            {
                mergedRanges = new List<CellRange>();
                _mergedRangesBySheetPath.Add(sheetPath, mergedRanges);
            }

            mergedRanges.Add(mergedRange);
        }

        public bool IsHiddenColumn(ColumnReference columnReference)
        {
            return CurrentSheet.IsHiddenColumn(columnReference);
        }

        public bool IsHiddenRow(int rowNumber)
        {
            return CurrentSheet.IsHiddenRow(rowNumber);
        }

        /// <summary>
        /// Whether the range lies in a merged range of the sheet being read that shows: one that
        /// has a visible column and a visible row.
        /// </summary>
        public bool IsInVisibleMergedRange(CellRange cellRange)
        {
            var sheetPath = CurrentSheet.Reference.Path ?? string.Empty;
            if (!_mergedRangesBySheetPath.TryGetValue(sheetPath, out var mergedRanges))
            {
                return false;
            }

            return mergedRanges.Any(mergedRange => mergedRange.Contains(cellRange.StartCell) && mergedRange.Contains(cellRange.EndCell)
                                                   && mergedRange.Columns().Any(column => !IsHiddenColumn(column))
                                                   && mergedRange.Rows().Any(row => !IsHiddenRow(row)));
        }

        /// <summary>
        /// A cell of the sheet being read that is left out of the translation: a hidden cell, while
        /// hidden content is not processed.
        /// </summary>
        public bool IsNonTranslatable(CellReference cellReference)
        {
            return !Settings.CommonSettings.ProcessHiddenContent && CurrentSheet.IsHiddenCell(cellReference);
        }
    }
}
