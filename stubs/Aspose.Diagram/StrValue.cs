// Stand-in for Aspose.Diagram's StrValue: a text cell value.
namespace Aspose.Diagram
{
    public class StrValue
    {
        public StrValue(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
