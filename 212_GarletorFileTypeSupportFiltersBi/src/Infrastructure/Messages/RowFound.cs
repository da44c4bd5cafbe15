/*
 * Message carrying one spreadsheet row to handlers registered for RowFound; the row is fixed at
 * construction.
 */
using DocumentFormat.OpenXml.Spreadsheet;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages
{
    internal class RowFound : IMessage
    {
        private readonly Row _row;

        public Row Row => _row;

        public RowFound(Row row)
        {
            _row = row;
        }
    }
}
