// Stand-in for Aspose.Diagram's FontCollection: the Fonts of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class FontCollection : List<Font>
    {
    }
}
