/*
 * Detects AemSites XML files by reusing XmlFileSniffer, and changes only the definition id it
 * reports and the detection settings it creates. Those settings accept "translationObjectFile" as
 * a root element name. Autofac fills in the constructor arguments when AemSitesComponentBuilder
 * resolves the sniffer from the container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites
{
    /// <summary>
    /// File Sniffer for AemSites Xml files
    /// </summary>
    public class AemSitesFileSniffer : XmlFileSniffer
    {
        protected override string FileTypeDefinitionId => AemSitesConstants.FileTypeDefinitionId;

        public AemSitesFileSniffer(
            IFileSystemService fileSystemService,
            IXmlNodeReaderFactory xmlNodeReaderFactory,
            IXPathNodeSelectorFactory xPathNodeSelectorFactory,
            IFileEncodingService fileEncodingService,
            XmlFileSnifferValidator snifferValidator) :
            base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, snifferValidator)
        {
        }

        /// <summary>
        /// Returns the AemSites detection settings so the base sniffer checks the extra root
        /// element name.
        /// </summary>
        protected override FileTypeDetectionSettings InstantiateDetectionSettings() => new AemSitesFileTypeDetectionSettings();
    }
}
