using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    /// <summary>
    /// Reads what the table being written needs from its table element: its id (by which its
    /// translated columns are kept), the cells it covers and whether it has a header row; its
    /// columns are counted from the first again.
    /// </summary>
    internal class TableRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;

        public TableRoute(TableWriterContext tableWriterContext)
        {
            _tableWriterContext = tableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("table") && entity.IsStartOrEmptyTag() && _tableWriterContext.CurrentTable != null;
        }

        public void Handle(Entity entity)
        {
            var table = _tableWriterContext.CurrentTable;
            table.Id = entity.GetAttributeValue("id");
            table.Name = entity.GetAttributeValue("name");
            if (CellRange.TryParse(entity.GetAttributeValue("ref"), out var cellRange))
            {
                table.CellRange = cellRange;
            }

            table.IsHeaderRowHidden = entity.GetAttributeValue("headerRowCount") == "0";
            _tableWriterContext.CurrentColumnIndex = 0;
        }
    }
}
