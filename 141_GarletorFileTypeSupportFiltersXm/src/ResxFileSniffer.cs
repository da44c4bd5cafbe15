/*
 * Detects RESX files by reusing the XML sniffer. It passes its injected services straight to the
 * base class and supplies only the RESX definition id and the RESX detection settings.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx
{
    public class ResxFileSniffer : XmlFileSniffer
    {
        public ResxFileSniffer
        (
            IFileSystemService fileSystemService,
            IXmlNodeReaderFactory xmlNodeReaderFactory,
            IXPathNodeSelectorFactory xPathNodeSelectorFactory,
            IFileEncodingService fileEncodingService,
            XmlFileSnifferValidator xmlFileValidator
        ) : base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, xmlFileValidator)
        {
        }

        /// <summary>
        /// Returns the shared constant, which is the same id that ResxComponentBuilder sets as the
        /// file type definition id.
        /// </summary>
        protected override string FileTypeDefinitionId
        {
            get { return ResxConstants.FileTypeDefinitionId; }
        }

        /// <summary>
        /// Supplies RESX detection settings, whose ResetToDefaults adds "root" to the accepted root
        /// element names.
        /// </summary>
        protected override FileTypeDetectionSettings InstantiateDetectionSettings()
        {
            return new ResxFileTypeDetectionSettings();
        }
    }
}
