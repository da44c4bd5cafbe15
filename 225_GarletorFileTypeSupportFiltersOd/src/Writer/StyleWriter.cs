using Garletor.FileTypeSupport.Filters.Odf.Common;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer
{
    /// <summary>
    /// The styles part of the target package: what the writer adds to it (notices, styles and
    /// fonts) is gathered in its StylesUpdater and written when the document is complete.
    /// </summary>
    internal class StyleWriter
    {
        public StyleWriter(OdfSubFileInfo subFileInfo)
        {
            StylesUpdater = new StylesUpdater(subFileInfo.FilePath, subFileInfo);
        }

        public StylesUpdater StylesUpdater { get; }
    }
}
