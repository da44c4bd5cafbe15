using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    /// <summary>
    /// The tables of the workbook to write (from their paragraph units), the one being written
    /// with its writer and the column being read in it, and the translated column names of each
    /// table, for the formulas that refer to the columns.
    /// </summary>
    internal class TableWriterContext
    {
        private readonly List<Table> _tables = new List<Table>();
        private readonly Dictionary<string, List<TranslatedColumn>> _translatedColumnsByTableId = new Dictionary<string, List<TranslatedColumn>>();

        public IEnumerable<Table> Tables => _tables;

        public Table CurrentTable { get; set; }

        /// <summary>
        /// The position of the column being read among the columns of the current table, from 0.
        /// </summary>
        public int CurrentColumnIndex { get; set; }

        public MarkupWriter MarkupWriter { get; set; }

        /// <summary>
        /// Set by a route that wrote the entity, so the fallback route does not write it again.
        /// </summary>
        public bool IsEntityHandled { get; set; }

        public void AddTable(Table table)
        {
            _tables.Add(table);
        }

        public Table GetTableByRelativePath(string tableFileRelativePath)
        {
            return _tables.FirstOrDefault(table => table.TableFileRelativePath == tableFileRelativePath);
        }

        /// <summary>
        /// Keeps the new name of a column of the table (by the table's id); a name kept before
        /// for the same column is replaced.
        /// </summary>
        public void StoreTranslatedColumn(string tableId, string originalName, string translatedName)
        {
            if (tableId == null || originalName == null || translatedName == null)
            {
                return;
            }

            if (!_translatedColumnsByTableId.TryGetValue(tableId, out var translatedColumns))
            {
                translatedColumns = new List<TranslatedColumn>();
                _translatedColumnsByTableId.Add(tableId, translatedColumns);
            }

            translatedColumns.RemoveAll(column => column.OriginalName == originalName);
            translatedColumns.Add(new TranslatedColumn(originalName, translatedName));
        }

        public IEnumerable<TranslatedColumn> GetTranslatedColumns(string tableId)
        {
            return tableId != null && _translatedColumnsByTableId.TryGetValue(tableId, out var translatedColumns)
                ? translatedColumns
                : Enumerable.Empty<TranslatedColumn>();
        }

        public IEnumerable<TranslatedColumn> GetAllTranslatedColumns()
        {
            return _translatedColumnsByTableId.Values.SelectMany(columns => columns);
        }
    }
}
