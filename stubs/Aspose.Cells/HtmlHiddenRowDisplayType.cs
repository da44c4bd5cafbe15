// Stand-in for Aspose.Cells' HtmlHiddenRowDisplayType: whether hidden rows are written to HTML hidden or
// left out.
namespace Aspose.Cells
{
    public enum HtmlHiddenRowDisplayType
    {
        Hidden,
        Remove
    }
}
