// Stand-in for Aspose.Diagram's Cp: the marker that switches a shape's text to its row IX of character properties.
namespace Aspose.Diagram
{
    public class Cp : FormatTxt
    {
        public Cp(int ix)
        {
            IX = ix;
        }

        public int IX { get; set; }
    }
}
