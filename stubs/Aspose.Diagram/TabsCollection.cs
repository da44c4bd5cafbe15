// Stand-in for Aspose.Diagram's TabsCollection: the TabCollections of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class TabsCollection : List<TabCollection>
    {
    }
}
