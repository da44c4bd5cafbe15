// Stand-in for Aspose.Diagram's Tp: the marker that switches a shape's text to its row IX of tab properties.
namespace Aspose.Diagram
{
    public class Tp : FormatTxt
    {
        public Tp(int ix)
        {
            IX = ix;
        }

        public int IX { get; set; }
    }
}
