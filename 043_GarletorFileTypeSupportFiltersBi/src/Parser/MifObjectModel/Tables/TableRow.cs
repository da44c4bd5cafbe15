/*
 * A table row that holds its cells in a list that starts empty, plus the conditional that applies
 * to the row.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class TableRow
    {
        public TableRow()
        {
            TableCells = new List<TableCell>();
        }

        public Conditional.Conditional RowConditional { get; set; }

        public List<TableCell> TableCells { get; }
    }
}
