// Stand-in for Aspose.Diagram's ShapeCollection: the Shapes of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class ShapeCollection : List<Shape>
    {
    }
}
