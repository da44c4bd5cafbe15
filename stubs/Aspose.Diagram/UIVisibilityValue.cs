// Stand-in for Aspose.Diagram's UIVisibilityValue: whether a page shows in the user interface.
namespace Aspose.Diagram
{
    public enum UIVisibilityValue
    {
        Visible,
        Hidden
    }
}
