/*
 * Records a body section for the table being parsed. Each entity named TblBody adds a TableContent
 * of type Body through the shared TablesParsingContext.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableBodyRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableBodyRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The entity type is not checked, so every entity with this name that reaches the
            // route adds one entry.
            return message.Name == "TblBody";
        }

        protected override void Handle(MifEntity message)
        {
            _tablesParsingContext.AddContent(new TableContent { Type = TableContentType.Body});
        }
    }
}
