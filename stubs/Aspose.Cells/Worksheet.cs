// Stand-in for Aspose.Cells' Worksheet: one sheet of a workbook.
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public class Worksheet
    {
        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        internal ISheet Sheet { get; }

        public string Name => Sheet.SheetName;

        public ChartCollection Charts { get; } = new ChartCollection();
    }
}
