/*
 * Begins a new row in the current table content block each time an entity named Row is matched,
 * whatever its type.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableRowRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableRowRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }
        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "Row";
        }

        protected override void Handle(MifEntity message)
        {
            // This depends on an earlier AddContent call. See TablesParsingContext.AddRow.
            _tablesParsingContext.AddRow();
        }
    }
}
