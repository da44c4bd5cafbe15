// Stand-in for Aspose.Diagram's FileFormatType: the kinds of file FileFormatUtil tells apart.
namespace Aspose.Diagram
{
    public enum FileFormatType
    {
        Unknown,
        Vsd,
        Vdx,
        Vsx,
        Vtx,
        Visio2010,
        Vsdx,
        Vsdm,
        Vssx,
        Vssm,
        Vstx,
        Vstm
    }
}
