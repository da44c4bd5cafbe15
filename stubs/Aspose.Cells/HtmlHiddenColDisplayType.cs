// Stand-in for Aspose.Cells' HtmlHiddenColDisplayType: whether hidden columns are written to HTML hidden or
// left out.
namespace Aspose.Cells
{
    public enum HtmlHiddenColDisplayType
    {
        Hidden,
        Remove
    }
}
