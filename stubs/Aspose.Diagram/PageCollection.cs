// Stand-in for Aspose.Diagram's PageCollection: the pages of a diagram, in order.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Diagram
{
    public class PageCollection : List<Page>
    {
        public Page GetPage(int id)
        {
            return this.FirstOrDefault(p => p.ID == id);
        }
    }
}
