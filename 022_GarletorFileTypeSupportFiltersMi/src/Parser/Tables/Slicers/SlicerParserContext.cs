/*
 * Holds the state shared by the slicer and slicer cache routes while a workbook is parsed. Cache
 * definitions are appended in the order they are prepared, and the newest one counts as current so
 * later steps can fill it in. Slicers are collected for later lookup by name. The registrar makes
 * this a single instance, so every route sees the same lists.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicerParserContext
    {
        private readonly List<SlicerCacheDefinition> _slicerCacheDefinitions;
        private readonly List<TableSlicer> _tableSlicers;

        public string SlicerFilePathRelativeToWorksheet { get; set; }
        public string SlicerCacheFilePathRelativeToWorksheet { get; set; }
        public SlicerCacheDefinition CurrentCacheDefinition
        {
            get
            {
                // Null until PrepareNewSlicerCacheDefinition has been called at least once.
                return _slicerCacheDefinitions.LastOrDefault();
            }
        }

        public IEnumerable<TableSlicer> Slicers => _tableSlicers;

        public SlicerParserContext()
        {
            _slicerCacheDefinitions = new List<SlicerCacheDefinition>();
            _tableSlicers = new List<TableSlicer>();
        }

        public void PrepareNewSlicerCacheDefinition()
        {
            _slicerCacheDefinitions.Add(new SlicerCacheDefinition());
        }

        /// <summary>
        /// Names are not checked for uniqueness. A duplicate adds a second slicer, and name lookups
        /// elsewhere find only the first.
        /// </summary>
        public TableSlicer PrepareNewSlicer(string name)
        {
            var newSlicer = new TableSlicer
            {
                Name = name
            };
            _tableSlicers.Add(newSlicer);

            return newSlicer;
        }

        public SlicerCacheDefinition GetDefinitionByName(string name)
        {
            // Returns the earliest definition with that name, or null when none matches, including
            // when the name is null and no definition has a null name.
            return _slicerCacheDefinitions.FirstOrDefault(d => d.Name == name);
        }

    }
}
