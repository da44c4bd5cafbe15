// Stand-in for Aspose.Diagram's HyperlinkCollection: the Hyperlinks of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class HyperlinkCollection : List<Hyperlink>
    {
    }
}
