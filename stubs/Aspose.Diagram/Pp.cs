// Stand-in for Aspose.Diagram's Pp: the marker that switches a shape's text to its row IX of paragraph properties.
namespace Aspose.Diagram
{
    public class Pp : FormatTxt
    {
        public Pp(int ix)
        {
            IX = ix;
        }

        public int IX { get; set; }
    }
}
