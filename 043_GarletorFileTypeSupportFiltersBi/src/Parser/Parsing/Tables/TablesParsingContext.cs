/*
 * Tracks the table being parsed and its current content block, row, column and cell. Each Add
 * method creates an object, appends it to its parent, and makes it the current one. Earlier
 * objects stay in their lists.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TablesParsingContext
    {
        /// <summary>
        /// This field is only set by AddContent, and AddRow reads it. It has no public accessor.
        /// </summary>
        private TableContent _contentInProgress;
        public Table TableInProgress { get; set; }

        public TableRow RowInProgress { get; set; }

        public TableColumn ColumnInProgress { get; set; }

        public TableCell CellInProgress { get; set; }

        public void AddContent(TableContent tableContent)
        {
            // This needs TableInProgress to be set already. The new block is both appended and
            // made current.
            TableInProgress.Content.Add(tableContent);
            _contentInProgress = tableContent;
        }

        public void AddRow()
        {
            RowInProgress = new TableRow();
            // If AddContent has not run yet, _contentInProgress is null and this line throws a
            // NullReferenceException.
            _contentInProgress.TableRows.Add(RowInProgress);
        }

        public void AddColumn()
        {
            ColumnInProgress = new TableColumn();
            // Columns belong to the table itself, not to a content block or row.
            TableInProgress.TableColumns.Add(ColumnInProgress);
        }

        public void AddCell()
        {
            CellInProgress = new TableCell();
            // The cell goes into the row most recently created by AddRow. RowInProgress must be
            // set first.
            RowInProgress.TableCells.Add(CellInProgress);
        }
    }
}
