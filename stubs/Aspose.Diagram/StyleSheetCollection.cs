// Stand-in for Aspose.Diagram's StyleSheetCollection: the StyleSheets of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class StyleSheetCollection : List<StyleSheet>
    {
    }
}
