// Stand-in for Aspose.Diagram's CharCollection: the Chars of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class CharCollection : List<Char>
    {
    }
}
