/*
 * Specializes the generic XML file sniffer for DITA. Every collaborator goes straight to the base
 * constructor, including the DITA-specific validator. Only two pieces of configuration change: the
 * file type identifier and the detection settings object.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    public class DitaFileSniffer : XmlFileSniffer
    {
        /// <summary>
        /// This is the same identifier string that the DITA settings classes pass to
        /// DitaDefaultSettings.
        /// </summary>
        protected override string FileTypeDefinitionId => "XML: DITA 1.3 v 2.0.0.0";

        public DitaFileSniffer(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory, IXPathNodeSelectorFactory xPathNodeSelectorFactory, IFileEncodingService fileEncodingService, DitaFileSnifferValidator ditaValidator)
            : base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, ditaValidator)
        {
        }

        /// <summary>
        /// Each call returns a fresh instance that carries the DITA root element list.
        /// </summary>
        protected override FileTypeDetectionSettings InstantiateDetectionSettings()
        {
            return new DitaFileTypeDetectionSettings();
        }
    }
}
