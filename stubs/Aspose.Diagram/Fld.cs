// Stand-in for Aspose.Diagram's Fld: the place of the shape's field IX in its text.
namespace Aspose.Diagram
{
    public class Fld : FormatTxt
    {
        public Fld(int ix, Shape shape)
        {
            IX = ix;
            Shape = shape;
        }

        public int IX { get; set; }

        internal Shape Shape { get; }
    }
}
