// Stand-in for Aspose.Diagram's AnnotationCollection: the Annotations of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class AnnotationCollection : List<Annotation>
    {
    }
}
