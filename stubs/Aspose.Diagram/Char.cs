// Stand-in for Aspose.Diagram's Char: a row (IX) of character properties of a shape or style; an unset LangID is int.MinValue.
namespace Aspose.Diagram
{
    public class Char
    {
        public int IX { get; set; }

        public IntValue LangID { get; private set; } = new IntValue(int.MinValue);

        public object Clone()
        {
            var copy = (Char)MemberwiseClone();
            copy.LangID = new IntValue(LangID.Value);
            return copy;
        }
    }
}
