// Stand-in for Aspose.Diagram's Reviewer: an author of comments.
namespace Aspose.Diagram
{
    public class Reviewer
    {
        public IntValue ReviewerID { get; } = new IntValue(0);

        public StrValue Name { get; } = new StrValue(null);
    }
}
