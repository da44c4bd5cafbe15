/*
 * Detects Author-it XML by reusing XmlFileSniffer, with the services it receives passed through
 * the constructor unchanged. Only the file type id and the detection settings are supplied here.
 */
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt
{
    /// <summary>
    /// Takes well-formed XML whose root element is one of the Author-it detection settings'.
    /// </summary>
    public class AuthorItFileSniffer : XmlFileSniffer
    {
        public AuthorItFileSniffer(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory,
            IXPathNodeSelectorFactory xPathNodeSelectorFactory, IFileEncodingService fileEncodingService, XmlFileSnifferValidator snifferValidator)
            : base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, snifferValidator)
        {
        }

        /// <summary>
        /// The same id the component builder puts in the file type information, which ties
        /// detection to this file type.
        /// </summary>
        protected override string FileTypeDefinitionId => AuthorItConstants.FileTypeDefinitionId;

        /// <summary>
        /// Returns a new settings object on each call; its ResetToDefaults adds the root element
        /// name AuthorIT to the base defaults.
        /// </summary>
        protected override FileTypeDetectionSettings InstantiateDetectionSettings() => new AuthorItFileTypeDetectionSettings();
    }
}
