// Stand-in for Aspose.Diagram's Char: a row (IX) of character properties of a shape or style: its font (the ID of
// a Font of the diagram) and language; an unset Font or LangID is int.MinValue.
namespace Aspose.Diagram
{
    public class Char
    {
        public int IX { get; set; }

        public IntValue Font { get; private set; } = new IntValue(int.MinValue);

        public IntValue LangID { get; private set; } = new IntValue(int.MinValue);

        public object Clone()
        {
            var copy = (Char)MemberwiseClone();
            copy.Font = new IntValue(Font.Value);
            copy.LangID = new IntValue(LangID.Value);
            return copy;
        }
    }
}
