// Stand-in for Aspose.Diagram's Para: a row (IX) of paragraph properties of a shape or style.
namespace Aspose.Diagram
{
    public class Para
    {
        public int IX { get; set; }
    }
}
