using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook
{
    /// <summary>
    /// DocBook file sniffer.
    /// </summary>
    public class DocBookFileSniffer : XmlFileSniffer
    {
        /// <summary>
        /// Holds the file type definition ID.
        /// </summary>
        protected override string FileTypeDefinitionId
        {
            get
            {
                // Ties detection to the same definition id used in BuildFileTypeInformation.
                return DocBookConstants.FileTypeDefinitionId;
            }
        }

        /// <summary>
        /// All dependencies come from the container; the DocBook part is only the definition id and
        /// the detection settings.
        /// </summary>
        public DocBookFileSniffer(IFileSystemService fileSystemService,
            IXmlNodeReaderFactory xmlNodeReaderFactory,
            IXPathNodeSelectorFactory xPathNodeSelectorFactory,
            IFileEncodingService fileEncodingService,
            XmlFileSnifferValidator xmlFileSnifferValidator) : 
            base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, xmlFileSnifferValidator)
        {
        }

        /// <summary>
        /// Creates an instance of settings that are used by the <see cref="XmlFileSniffer"/> to detect the file type.
        /// </summary>
        /// <returns>An instance of <see cref="FileTypeDetectionSettings"/>.</returns>
        protected override FileTypeDetectionSettings InstantiateDetectionSettings()
        {
            // Supplies the DocBook root element names to the base XML detection.
            return new DocBookFileTypeDetectionSettings();
        }
    }   
}
