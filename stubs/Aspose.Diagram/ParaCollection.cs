// Stand-in for Aspose.Diagram's ParaCollection: the Paras of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class ParaCollection : List<Para>
    {
    }
}
