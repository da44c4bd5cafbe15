/*
 * Routes paragraphs found inside a table into the paragraph list of the cell currently in progress
 * in the shared TablesParsingContext.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class ParaInTablesRoute : AbstractChildParaRoute
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public ParaInTablesRoute(ParaCreationContext paraContext, TablesParsingContext tablesParsingContext) : base(paraContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override void AddToParent(Para mifParagraph)
        {
            // Relies on TableCellRoute having opened a cell through AddCell; paragraphs keep their
            // arrival order.
            _tablesParsingContext.CellInProgress.Paragraphs.Add(mifParagraph);
        }
    }
}
