/*
 * A table column that carries the conditional applying to it, if any.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class TableColumn
    {
        public Conditional.Conditional ColumnConditional { get; set; }
    }
}
