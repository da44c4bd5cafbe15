/*
 * Reads the ref attribute of each location start tag, parses it as a cell range and stores it as
 * the current pivot table's Location. PivotTableDefinitionRoute later uses that range to decide
 * whether the table is hidden.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableLocationRoute : IRoute<Entity>
    {
        private readonly PivotTableParserContext _pivotTableParserContext;

        public PivotTableLocationRoute(PivotTableParserContext pivotTableParserContext)
        {
            _pivotTableParserContext = pivotTableParserContext;
        }

        /// <summary>
        /// The match uses the local name only, with no scope check, and ignores end tags so the
        /// range is set once per element.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("location") ||
                entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            string pivotTableLocation = entity.GetAttributeValue("ref");

            // A ref such as A3:C20 becomes a CellRange whose start and end cells are later checked
            // for visibility.
            CellRange cellRange = CellRange.Parse(pivotTableLocation);
            _pivotTableParserContext.CurrentPivotTable.Location = cellRange;
        }
    }
}
