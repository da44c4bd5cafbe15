/*
 * Holds the tables seen during parsing. The last one added is the current table, which routes read
 * and update while its part is parsed.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableParserContext
    {
        public string TableFileRelativePathToWorksheet { get; set; }

        private readonly List<Table> _tables;

        /// <summary>
        /// This is null while no table has been added, so every member that reads through it needs
        /// a prior AddTable call.
        /// </summary>
        private Table CurrentTable => _tables.LastOrDefault();

        public TableParserContext()
        {
            _tables = new List<Table>();
        }

        public void AddTable(Table table)
        {
            _tables.Add(table);
        }

        public Table GetTableById(string id)
        {
            // Returns the first table added with a matching id, or null when none matches.
            return _tables.FirstOrDefault(t => t.Id == id);
        }

        public void SetAlternativeTextTitle(string altTextTitle)
        {
            CurrentTable.AlternativeTextTitle = altTextTitle;
        }

        public void SetAlternativeTextDescription(string altTextDescription)
        {
            CurrentTable.AlternativeTextDescription = altTextDescription;
        }

        public bool IsHeaderRowHidden()
        {
            return CurrentTable.IsHeaderRowHidden;
        }

        public CellRange GetTableCellRange()
        {
            return CurrentTable.CellRange;
        }

        internal string GetCurentTableId()
        {
            return CurrentTable.Id;
        }
    }
}
