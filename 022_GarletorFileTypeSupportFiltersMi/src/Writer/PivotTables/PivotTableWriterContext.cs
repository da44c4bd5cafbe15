/*
 * Holds the state that the pivot writing routes share: the collected pivot tables, the cache and
 * table being written now, the active markup writer, a handled flag and a cursor into the current
 * cache's fields. Tables are added first, and the distinct caches are derived from them each time
 * they are enumerated. ResetCacheFields must run before the first IncrementCacheFieldItemIndex so
 * that the first lookup uses index 0.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using PivotTable = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables.PivotTable;
using PivotCache = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables.PivotCache;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class PivotTableWriterContext
    {
        private readonly List<PivotTable> _pivotTables;
        /// <summary>
        /// Stays 0 until ResetCacheFields sets it to -1, so after a reset one increment points at
        /// field 0. Without the reset, the first increment would skip to field 1.
        /// </summary>
        private int _currentCacheFieldIndex;

        public IEnumerable<PivotTable> PivotTables => _pivotTables;

        public IEnumerable<PivotCache> PivotCaches
        {
            // Recomputed on every enumeration, so a cache used by several tables is yielded once,
            // in the order it was first seen. For example, tables A, B and C with caches X, X and
            // Y give X then Y.
            get { return _pivotTables.Select(pt => pt.PivotCache).Distinct(new DistinctPivotCacheComparer()); }
        }

        public PivotTable CurrentPivotTable { get; set; }

        public PivotCache CurrentPivotCache { get; set; }

        public MarkupWriter MarkupWriter { get; set; }

        public bool IsEntityHandled { get; set; }

        public PivotTableWriterContext()
        {
            _pivotTables = new List<PivotTable>();
        }

        public void Add(PivotTable pivotTable)
        {
            _pivotTables.Add(pivotTable);
        }

        public void ResetCacheFields()
        {
            _currentCacheFieldIndex = -1;
        }

        public void IncrementCacheFieldItemIndex()
        {
            _currentCacheFieldIndex++;
        }

        public bool TryGetCurrentCacheFieldCell(out CellReference cellReference)
        {
            // Needs CurrentPivotCache to be set first. The cell lookup and its result come from
            // that cache, using the cursor's current index.
            return CurrentPivotCache.TryGetCellForCacheFieldAtIndex(_currentCacheFieldIndex, out cellReference);
        }

        public PivotTable GetPivotTableByRelativeDefinitionPath(string defintionFileRelativePath)
        {
            // Uses an exact string match. It returns null when no table has this path, and the
            // first added table when several do.
            return _pivotTables.FirstOrDefault(pt => pt.TableDefinitionFileRelativePath == defintionFileRelativePath);
        }
    }
}
