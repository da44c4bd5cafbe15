// Stand-in for Aspose.Diagram's Master: a master of a diagram: its name and shapes.
namespace Aspose.Diagram
{
    public class Master
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public ShapeCollection Shapes { get; } = new ShapeCollection();
    }
}
