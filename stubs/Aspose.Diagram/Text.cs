// Stand-in for Aspose.Diagram's Text: the text of a shape, as its pieces in order (Value).
namespace Aspose.Diagram
{
    public class Text
    {
        public FormatTxtCollection Value { get; } = new FormatTxtCollection();
    }
}
