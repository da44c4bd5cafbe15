// Stand-in for Aspose.Diagram's FormatTxtCollection: the FormatTxts of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class FormatTxtCollection : List<FormatTxt>
    {
    }
}
