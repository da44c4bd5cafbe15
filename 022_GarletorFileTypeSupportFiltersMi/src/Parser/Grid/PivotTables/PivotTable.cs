/*
 * Models one pivot table on a sheet: its location range, names, alternative text, definition and
 * sheet paths, its own pivot cache, and a map from former cache field names to updated ones. The
 * top-left reference is read from the location range, and visiting passes the whole table to the
 * visitor.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables
{
    internal class PivotTable : IGridElement, ISheetElement
    {
        private readonly PivotCache _pivotCache;
        private readonly Dictionary<string, string> _translatedCacheFieldNames;

        public CellRange Location { get; set; }
        
        public bool IsHidden { get; set; }

        /// <summary>
        /// The reference comes from the range's StartCell, the top-left cell.
        /// </summary>
        public CellReference TopLeftCellReference => Location.StartCell;

        public string Name { get; set; }

        public string SheetId { get; set; }

        public string AlternativeTextTitle { get; set; }

        public string AlternativeTextDescription { get; set; }

        public string TableDefinitionFileRelativePath { get; set; }

        public string SheetRelativePath { get; set; }

        public PivotCache PivotCache => _pivotCache;

        /// <summary>
        /// A null or an empty definition path both mean the table is not defined.
        /// </summary>
        public bool IsDefined => !string.IsNullOrEmpty(TableDefinitionFileRelativePath);

        public PivotTable()
        {
            _pivotCache = new PivotCache();
            _translatedCacheFieldNames = new Dictionary<string, string>();
        }

        public void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitPivotTable(this);
        }

        public bool HasAlternativeText()
        {
            // An empty string still counts as alternative text; only when both values are null is
            // the result false.
            return AlternativeTextTitle != null || AlternativeTextDescription != null;
        }

        public void StoreTranslatedFieldName(string formerName, string updatedName)
        {
            // Dictionary.Add throws when the former name is already stored, so each former name
            // can be recorded only once per table.
            _translatedCacheFieldNames.Add(formerName, updatedName);
        }

        public string GetFieldTranslation(string formerName)
        {
            // Unknown names give an empty string rather than null, so a caller cannot tell an
            // unknown name from one stored with an empty translation.
            if (_translatedCacheFieldNames.ContainsKey(formerName))
            {
                return _translatedCacheFieldNames[formerName];
            }
            return string.Empty;
        }
    }
}
