using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    /// <summary>
    /// Per-worksheet state for writing one file: the worksheet being written, the last row and cell
    /// read, and the sheet references shared with the workbook.
    /// </summary>
    internal class WorksheetWriterContext
    {
        private IEnumerable<SheetReference> _sheetReferences;

        public int LastReadRowId { get; set; }

        public CellReference LastReadCellReference { get; set; }

        public MarkupWriter WorksheetWriter { get; set; }

        public string RelativeWorksheetPath { get; set; }

        public IEnumerable<string> WorksheetRelativePaths
        {
            // Projects lazily over the stored references, so it throws if no references have been
            // stored yet and reflects later updates.
            get { return _sheetReferences.Select(sr => sr.RelativePath); }
        }

        public ExtendedCellReference ExtendedCellReference { get; private set; }

        public WorksheetWriterContext()
        {
            // Starts empty rather than null so a cell reference can be built before any worksheet
            // path is set.
            RelativeWorksheetPath = string.Empty;
            LastReadRowId = 0;
        }

        public void SetCellReferenceInCurrentWorksheet(CellReference cellReference)
        {
            // Pairs the cell with the worksheet path current at this moment; changing
            // RelativeWorksheetPath later does not alter an already built reference.
            ExtendedCellReference = new ExtendedCellReference(cellReference, RelativeWorksheetPath);
        }

        /// <summary>
        /// Stores sheet references per current file, they are mutable and can be updated later when worksheets
        /// are being written.
        /// </summary>
        public void StoreSheetReferences(IEnumerable<SheetReference> sheetReferences)
        {
            _sheetReferences = sheetReferences;
        }

        /// <summary>
        /// Updates sheet references after they have been read. This method can be called only when sheet references
        /// have been stored, otherwise sheet references would be null.
        /// </summary>
        public void UpdateSheetReference(string relationId, uint sheetId, string name)
        {
            // Only the first reference with a matching relationship id is updated; an unknown id
            // is ignored without error.
            var sheetReferenceToUpdate = _sheetReferences.FirstOrDefault(sr => sr.RelationshipId == relationId);
            if (sheetReferenceToUpdate != null)
            {
                sheetReferenceToUpdate.SheetId = sheetId;
                sheetReferenceToUpdate.Name = name;
            }
        }

        public SheetReference GetSheetReferenceByName(string sheetName)
        {
            // Returns null when no sheet has that name, and is only meaningful after
            // UpdateSheetReference has filled in names.
            return _sheetReferences.FirstOrDefault(sr => sr.Name == sheetName);
        }

        public SheetReference GetSheetReferenceByRelativePath(string sheetRelativePath)
        {
            return _sheetReferences.FirstOrDefault(sr => sr.RelativePath == sheetRelativePath);
        }
    }
}
