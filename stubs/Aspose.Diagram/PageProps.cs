// Stand-in for Aspose.Diagram's PageProps: the properties of a page sheet.
namespace Aspose.Diagram
{
    public class PageProps
    {
        public UIVisibilityCell UIVisibility { get; } = new UIVisibilityCell();
    }
}
