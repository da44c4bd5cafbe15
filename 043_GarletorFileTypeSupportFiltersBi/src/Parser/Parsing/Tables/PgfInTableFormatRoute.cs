/*
 * Starts a fresh paragraph format when a collection start tag named in the table-format Pgf
 * container list arrives. The new Pgf is published as CurrentPgf in the shared PgfParsingContext,
 * where other routes holding that context can reach it.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class PgfInTableFormatRoute: FilterRoute<MifEntity>
    {
        private readonly PgfParsingContext _pgfParsingContext;

        public PgfInTableFormatRoute(PgfParsingContext pgfParsingContext)
        {
            _pgfParsingContext = pgfParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only start tags qualify; end tags and leaf tags with the same names are not handled
            // here.
            return message.Type == EntityType.CollectionStartTag && MifConstants.Tables.PgfContainersInTableFormat.Contains(message.Name);
        }

        protected override void Handle(MifEntity message)
        {            
            var mifPgf = new Pgf();
            // Replaces any earlier CurrentPgf; the new object is not added to any list in this
            // route.
            _pgfParsingContext.CurrentPgf = mifPgf;
        }
    }
}
