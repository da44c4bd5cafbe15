/*
 * Opens a new column in the shared TablesParsingContext for each entity named TableColumn, giving
 * ConditionalInTableRoute a ColumnInProgress to attach to.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableColumnRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableColumnRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Matches on the name alone, so any entity type with this name adds a column.
            return message.Name == "TableColumn";
        }

        protected override void Handle(MifEntity message)
        {
            _tablesParsingContext.AddColumn();
        }
    }
}
