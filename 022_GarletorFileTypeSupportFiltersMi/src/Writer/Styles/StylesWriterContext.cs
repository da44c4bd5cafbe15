/*
 * Holds the styles part path and a flag recording whether styles XML changed.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles
{
    internal class StylesWriterContext
    {
        public virtual string StylesPath { get; set; }
        public bool StylesXmlIsChanged { get; set; }
    }
}
