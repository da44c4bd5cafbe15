/*
 * Opens a new cell in the shared TablesParsingContext for each entity named Cell, giving
 * ParaInTablesRoute a CellInProgress to fill.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableCellRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableCellRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Matches on the name alone; the entity type is not checked.
            return message.Name == "Cell";
        }

        protected override void Handle(MifEntity message)
        {
            _tablesParsingContext.AddCell();
        }
    }
}
