// Stand-in for Aspose.Diagram's ParaCollection: the Paras of their owner, in order.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Diagram
{
    public class ParaCollection : List<Para>
    {
        /// <summary>
        /// The row of the index, or null.
        /// </summary>
        public Para GetPara(int ix)
        {
            return this.FirstOrDefault(p => p.IX == ix);
        }
    }
}
