using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.DocBook
{
    /// <summary>
    /// The implementation of the sniffer for DocBook.
    /// </summary>
    internal class DocBookFileSniffer : XmlFileSniffer
    {
        /// <summary>
        /// Gets the file sniffer settings object.
        /// </summary>
        /// <returns>The file sniffer settings object.</returns>
        protected override XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            // Supplies DocBook-specific settings; the base sniffer does the detection itself.
            return new DocBookFileSnifferSettings();
        }
    }
}
