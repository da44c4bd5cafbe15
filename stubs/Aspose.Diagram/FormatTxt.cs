// Stand-in for Aspose.Diagram's FormatTxt: a piece of a shape's text: a run of text (Txt), or a marker that switches to a row of character (Cp), paragraph (Pp) or tab (Tp) properties, or that places a field (Fld).
namespace Aspose.Diagram
{
    public abstract class FormatTxt
    {
    }
}
