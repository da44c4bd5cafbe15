// Stand-in for Aspose.Diagram's BoolValue: a yes/no cell value (Undefined where the cell is absent).
namespace Aspose.Diagram
{
    public class BoolValue
    {
        public BoolValue(BOOL value)
        {
            Value = value;
        }

        public BOOL Value { get; set; }
    }
}
