/*
 * Detects XHTML files by reusing the XML file sniffer, which is handed the injected file system,
 * node reader, XPath selector and encoding services. This subclass only supplies the XHTML file
 * type definition id and XHTML detection settings. It also passes the XHTML-specific verifier to
 * the base.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    internal class XhtmlFileSniffer : Garletor.FileTypeSupport.Filters.Xml.XmlFileSniffer
    {
        public XhtmlFileSniffer(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory,
            IXPathNodeSelectorFactory xPathNodeSelectorFactory, IFileEncodingService fileEncodingService, XhtmlFileSnifferVerifier snifferVerifier)
            : base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, snifferVerifier)
        {
        }

        protected override string FileTypeDefinitionId => XhtmlConstants.FileTypeDefinitionId;

        /// <summary>
        /// Returns a new XhtmlFileTypeDetectionSettings on each call, so no settings instance is
        /// shared between calls.
        /// </summary>
        protected override Garletor.FileTypeSupport.Filters.Xml.Settings.FileTypeDetectionSettings InstantiateDetectionSettings()
        {
            return new Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings.XhtmlFileTypeDetectionSettings();
        }
    }
}
