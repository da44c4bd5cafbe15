using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup
{
    /// <summary>
    /// Holds the namespace map used when writing shared strings; starts empty and may be replaced
    /// through the setter.
    /// </summary>
    internal class MarkupWriterContext
    {
        public XmlNamespaceMap SharedStringsXmlNamespaceMap { get; set; }

        public MarkupWriterContext()
        {
            SharedStringsXmlNamespaceMap = new XmlNamespaceMap();
        }
    }
}
