/*
 * Shared holder for the table format currently being filled in by the table-format routes.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableFormatParsingContext
    {
        public TableFormat TableFormatInProgress { get; set; }
    }
}
