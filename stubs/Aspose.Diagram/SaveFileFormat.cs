// Stand-in for Aspose.Diagram's SaveFileFormat: the formats a diagram is saved in.
namespace Aspose.Diagram
{
    public enum SaveFileFormat
    {
        Vsdx,
        Vsx,
        Vtx,
        Vdx,
        VisioTemplateX,
        VisioStencilX,
        VisioStencilMacroEnabled,
        VisioDrawingMacroEnabled,
        VisioStencilTemplateMacroEnabled
    }
}
