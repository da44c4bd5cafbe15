// Stand-in for Aspose.Diagram's Page: a page of a diagram: its name, shapes and page sheet.
namespace Aspose.Diagram
{
    public class Page
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public ShapeCollection Shapes { get; } = new ShapeCollection();

        public PageSheet PageSheet { get; } = new PageSheet();
    }
}
