using System.Linq;
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Writer
{
    /// <summary>
    /// This maps a file extension from an aligned Visio file to an aspose saving format.
    /// This should be used to convert an aligned Visio file to the matching file type.
    /// Unknown extensions fall back to the Vsdx format.
    /// </summary>
    class ExtensionToAsposeFormatMapper
    {
        /// <summary>
        /// Matching is exact and case-sensitive and expects the leading dot, so ".VSDX" or "vsdx"
        /// falls to the default.
        /// </summary>
        public SaveFileFormat MapFormat(string @extension)
        {
            switch (extension)
            {
                case ".vsdx": return SaveFileFormat.Vsdx;
                case ".vsx": return SaveFileFormat.Vsx;
                case ".vtx": return SaveFileFormat.Vtx;
                case ".vdx": return SaveFileFormat.Vdx;
                case ".vssx": return SaveFileFormat.VisioStencilX;
                case ".vstx": return SaveFileFormat.VisioTemplateX;
                case ".vssm": return SaveFileFormat.VisioStencilMacroEnabled;
                case ".vsdm": return SaveFileFormat.VisioDrawingMacroEnabled;
                case ".vstm": return SaveFileFormat.VisioStencilTemplateMacroEnabled;
                // Null, empty and unlisted extensions such as ".vsd" are all saved as Vsdx.
                default: return SaveFileFormat.Vsdx;
            }
        }
    }
}
