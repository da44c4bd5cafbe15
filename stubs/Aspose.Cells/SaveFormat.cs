// Stand-in for Aspose.Cells' SaveFormat: the formats a workbook is saved in.
namespace Aspose.Cells
{
    public enum SaveFormat
    {
        Xlsx,
        Xltx,
        Xlsm,
        Excel97To2003,
        Html
    }
}
