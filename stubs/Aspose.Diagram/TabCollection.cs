// Stand-in for Aspose.Diagram's TabCollection: a row (IX) of tab stops of a shape or style.
namespace Aspose.Diagram
{
    public class TabCollection
    {
        public int IX { get; set; }
    }
}
