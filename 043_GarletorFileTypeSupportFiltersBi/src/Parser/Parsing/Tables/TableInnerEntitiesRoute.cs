/*
 * Copies the TblID and TblTag values of a table entity into the table in progress. CanHandle does
 * not check the entity type. Any entity with one of these names is accepted, and its Value is
 * written.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly TablesParsingContext _tablesParsingContext;

        public TableInnerEntitiesRoute(TablesParsingContext tablesParsingContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "TblID" || message.Name == "TblTag";
        }

        protected override void Handle(MifEntity message)
        {
            switch (message.Name)
            {
                case "TblID":
                    // If a later value arrives for the same table, it overwrites the earlier one.
                    _tablesParsingContext.TableInProgress.Id = message.Value;
                    break;
                case "TblTag":
                    _tablesParsingContext.TableInProgress.TableTag = message.Value;
                    break;
            }
        }
    }
}
