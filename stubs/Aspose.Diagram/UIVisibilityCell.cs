// Stand-in for Aspose.Diagram's UIVisibilityCell: the cell that holds a page's UIVisibilityValue.
namespace Aspose.Diagram
{
    public class UIVisibilityCell
    {
        public UIVisibilityValue Value { get; set; }
    }
}
