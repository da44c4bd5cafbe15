// Stand-in for Aspose.Diagram's FieldCollection: the Fields of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class FieldCollection : List<Field>
    {
    }
}
