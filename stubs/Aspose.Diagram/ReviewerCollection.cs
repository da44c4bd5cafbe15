// Stand-in for Aspose.Diagram's ReviewerCollection: the Reviewers (authors of comments) of a diagram, in order.
using System.Collections.Generic;

namespace Aspose.Diagram
{
    public class ReviewerCollection : List<Reviewer>
    {
    }
}
