/*
 * Works out a row's number and a cell's reference from the entity's "r" attribute. When that
 * attribute is absent, it assumes the position that follows the last one read, so callers must
 * pass the previous values in document order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet
{
    internal class CellLocationService
    {
        public virtual int ReadRowNumber(Entity entity, int lastReadRowId)
        {
            var rowNumberString = entity.GetAttributeValueOrEmptyByLocalName("r");

            if (string.IsNullOrEmpty(rowNumberString))
            {
                // A row without "r" is taken to follow the last one read: if the last row was 4,
                // this returns 5.
                return lastReadRowId + 1;
            }

            // A non-numeric value makes int.Parse throw; it is not caught here.
            return int.Parse(rowNumberString);
        }

        public virtual CellReference GetCellReference(Entity entity, CellReference lastReadCellReference, int lastReadRowId)
        {
            var cellReferenceString = entity.GetAttributeValueOrEmptyByLocalName("r");

            if (string.IsNullOrEmpty(cellReferenceString))
            {
                // The next position is derived by CellReference.Next from the last cell reference
                // and the current row.
                return CellReference.Next(lastReadCellReference, lastReadRowId);
            }

            return CellReference.FromFullReference(cellReferenceString);
        }
    }
}
