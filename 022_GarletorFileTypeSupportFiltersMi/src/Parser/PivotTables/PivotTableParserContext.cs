/*
 * Holds pivot table parsing state shared between routes: the pivot tables prepared so far, a map
 * from cacheId to pivot cache definition relationship, and the cache definition relationships
 * already parsed. The current pivot table is the one most recently prepared, so
 * PrepareNewPivotTable has to run before any route writes to CurrentPivotTable.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableParserContext
    {
        private readonly List<PivotTable> _pivotTables;
        private readonly Dictionary<string, Relationship> _pivotCacheDefinitionRelationships;
        private readonly List<Relationship> _processedPivotCacheDefinitionRelationships;

        /// <summary>
        /// Returns the default value when no pivot table has been prepared yet.
        /// </summary>
        public PivotTable CurrentPivotTable => _pivotTables.LastOrDefault();

        public PivotTableParserContext()
        {
            _pivotTables = new List<PivotTable>();
            _pivotCacheDefinitionRelationships = new Dictionary<string, Relationship>();
            _processedPivotCacheDefinitionRelationships = new List<Relationship>();
        }

        /// <summary>
        /// The new table is appended, so it becomes CurrentPivotTable until the next call.
        /// </summary>
        public PivotTable PrepareNewPivotTable()
        {
            var pivotTable = new PivotTable();
            _pivotTables.Add(pivotTable);

            return pivotTable;
        }

        public void AddPivotCacheDefinitionRelationship(string cacheId, Relationship relationship)
        {
            // The indexer assignment means a repeated cacheId replaces the earlier relationship
            // instead of throwing.
            _pivotCacheDefinitionRelationships[cacheId] = relationship;
        }

        public bool TryGetPivotCacheDefinitionRelationship(string cacheId, out Relationship relationship)
        {
            return _pivotCacheDefinitionRelationships.TryGetValue(cacheId, out relationship);
        }

        public void MarkPivotCacheDefinitionRelationshipAsProcessed(Relationship relationship)
        {
            // A plain list is used, so marking the same relationship twice stores it twice.
            _processedPivotCacheDefinitionRelationships.Add(relationship);
        }

        public bool IsPivotCacheDefinitionRelationshipProcessed(Relationship relationship)
        {
            // Contains scans the list linearly and compares entries with Relationship's equality.
            return _processedPivotCacheDefinitionRelationships.Contains(relationship);
        }
    }
}
