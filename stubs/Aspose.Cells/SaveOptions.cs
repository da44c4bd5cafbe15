// Stand-in for Aspose.Cells' SaveOptions: the format a workbook is saved in.
namespace Aspose.Cells
{
    public class SaveOptions
    {
        public SaveFormat SaveFormat { get; protected set; }
    }
}
