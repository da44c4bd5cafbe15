// Stand-in for Aspose.Diagram's Para: a row (IX) of paragraph properties of a shape or style; Flags is True for
// text that runs right to left.
namespace Aspose.Diagram
{
    public class Para
    {
        public int IX { get; set; }

        public BoolValue Flags { get; } = new BoolValue(BOOL.Undefined);
    }
}
