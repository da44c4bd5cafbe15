/*
 * Builds a deduplicated shared-string table for writing. Each distinct string gets the next index
 * in first-seen order, and each cell reference maps to its string's index, so a cell's text takes
 * two lookups. Strings from the source workbook are kept separately by their original index and
 * never feed the new table. The new table is written only by AddSharedStringForCell, so its keys
 * run from 0 to n-1 and it stays the same size as the reverse index.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
    internal class SharedStringsWriterContext
    {
        private readonly Dictionary<int, string> _originalSharedStrings;
        private readonly Dictionary<int, string> _sharedStringsTable;
        private readonly Dictionary<string, int> _indexBySharedString;        
        private readonly Dictionary<ExtendedCellReference, int> _indexByCellReference;

        public string SharedStringsPath { get; set; }

        public SharedStringsWriterContext()
        {
            _originalSharedStrings = new Dictionary<int, string>();
            _sharedStringsTable = new Dictionary<int, string>();
            _indexBySharedString = new Dictionary<string, int>();
            _indexByCellReference = new Dictionary<ExtendedCellReference, int>();
        }

        /// <summary>
        /// Example: adding "a" for A1 returns 0, "b" for B1 returns 1, and "a" again for C1 returns
        /// 0, which leaves two table entries and three cell mappings. A null string throws
        /// ArgumentNullException from the dictionary.
        /// </summary>
        public virtual int AddSharedStringForCell(string sharedString, ExtendedCellReference cellReference)
        {
            int sharedStringIndex;
            if (!_indexBySharedString.ContainsKey(sharedString))
            {
                sharedStringIndex = _indexBySharedString.Count;
                _indexBySharedString[sharedString] = sharedStringIndex;
            }
            else
            {
                sharedStringIndex = _indexBySharedString[sharedString];
            }

            _sharedStringsTable[sharedStringIndex] = sharedString;

            AddIndexForCell(cellReference, sharedStringIndex);

            return sharedStringIndex;
        }

        /// <summary>
        /// Overwrites any earlier index for the cell. The index is not checked against the table,
        /// so a cell can point to an index that TryGetSharedString cannot resolve.
        /// </summary>
        public void AddIndexForCell(ExtendedCellReference cellReference, int sharedStringIndex)
        {
            _indexByCellReference[cellReference] = sharedStringIndex;
        }

        public bool TryGetSharedString(int index, out string sharedString)
        {
            return _sharedStringsTable.TryGetValue(index, out sharedString);
        }

        public bool TryGetSharedStringIndex(ExtendedCellReference cellReference, out int sharedStringIndex)
        {
            return _indexByCellReference.TryGetValue(cellReference, out sharedStringIndex);
        }

        /// <summary>
        /// Returns false with a null string when the cell has no index or when its index is missing
        /// from the table.
        /// </summary>
        public bool TryGetSharedString(ExtendedCellReference cellReference, out string sharedString)
        {
            sharedString = null;
            int sharedStringIndex;
            if (!TryGetSharedStringIndex(cellReference, out sharedStringIndex))
            {
                return false;
            }
            return TryGetSharedString(sharedStringIndex, out sharedString);
        }

        /// <summary>
        /// Counts distinct strings rather than cells, so in the example above it returns 2.
        /// </summary>
        public int SharedStringsCount()
        {
            return _sharedStringsTable.Count;
        }

        public bool TryGetOriginalSharedString(int originalSharedStringIndex, out string sharedString)
        {
            return _originalSharedStrings.TryGetValue(originalSharedStringIndex, out sharedString);           
        }

        public void AddOriginalSharedString(int originalSharedStringIndex, string sharedString)
        {
            _originalSharedStrings[originalSharedStringIndex] = sharedString;
        }
    }
}
