/*
 * Starts a header section in the table in progress. Each matched entity adds a new Header content
 * block and makes it current, so the rows that follow are added to it.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableHeaderRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableHeaderRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }
        protected override bool CanHandle(MifEntity message)
        {
            // The match is by name alone, whatever the entity type.
            return message.Name == "TblH";
        }

        protected override void Handle(MifEntity message)
        {
            _tablesParsingContext.AddContent(new TableContent(){Type = TableContentType.Header});
        }
    }
}
