/*
 * Copies the TblTag and TblDir leaf values into the table format being parsed. It writes to the
 * shared format-parsing context, so a TblFormat start tag must have set TableFormatInProgress
 * first.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableFormatInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly TableFormatParsingContext _tableFormatParsingContext;

        public TableFormatInnerEntitiesRoute(TableFormatParsingContext tableFormatParsingContext)
        {
            _tableFormatParsingContext = tableFormatParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only leaf tags are matched. A collection named TblTag or TblDir is ignored here.
            return message.Type == EntityType.LeafTag && (message.Name == "TblTag" || message.Name == "TblDir");
        }

        protected override void Handle(MifEntity message)
        {
            switch (message.Name)
            {
                case "TblTag":
                    // If the same leaf appears twice, the later value overwrites the earlier one.
                    _tableFormatParsingContext.TableFormatInProgress.Name = message.Value;
                    break;
                case "TblDir":
                    _tableFormatParsingContext.TableFormatInProgress.Direction = message.Value;
                    break;
            }
        }
    }
}
