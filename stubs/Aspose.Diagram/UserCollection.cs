// Stand-in for Aspose.Diagram's UserCollection: the Users of their owner, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class UserCollection : List<User>
    {
    }
}
