/*
 * Places each paragraph handed to the inherited AbstractChildParaRoute hook into the title
 * paragraph list of the table currently in progress in the shared TablesParsingContext.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class ParaInTableTitleRoute : AbstractChildParaRoute
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public ParaInTableTitleRoute(ParaCreationContext paraContext, TablesParsingContext tablesParsingContext) : base(paraContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override void AddToParent(Para mifParagraph)
        {
            // Appends in arrival order, and needs a table in progress, which TableDispatchRoute
            // sets on the Tbl start tag.
            _tablesParsingContext.TableInProgress.TableTitleParagraphs.Add(mifParagraph);
        }
    }
}
