// Stand-in for Aspose.Diagram's IntValue: a whole-number cell value.
namespace Aspose.Diagram
{
    public class IntValue
    {
        public IntValue(int value)
        {
            Value = value;
        }

        public int Value { get; set; }
    }
}
