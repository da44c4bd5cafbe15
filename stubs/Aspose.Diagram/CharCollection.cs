// Stand-in for Aspose.Diagram's CharCollection: the Chars of their owner, in order.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Diagram
{
    public class CharCollection : List<Char>
    {
        /// <summary>
        /// The row of the index, or null.
        /// </summary>
        public Char GetChar(int ix)
        {
            return this.FirstOrDefault(c => c.IX == ix);
        }
    }
}
