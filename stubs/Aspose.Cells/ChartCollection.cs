// Stand-in for Aspose.Cells' ChartCollection: the charts of a worksheet. The stand-in writes no charts, so
// clearing them only empties the count.
namespace Aspose.Cells
{
    public class ChartCollection
    {
        public int Count { get; private set; }

        public void Clear()
        {
            Count = 0;
        }
    }
}
