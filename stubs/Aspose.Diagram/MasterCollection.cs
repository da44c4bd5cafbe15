// Stand-in for Aspose.Diagram's MasterCollection: the masters of a diagram, in order.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Diagram
{
    public class MasterCollection : List<Master>
    {
        public Master GetMaster(int id)
        {
            return this.FirstOrDefault(m => m.ID == id);
        }
    }
}
