/*
 * Reports whether an XML file refers to the ITS namespace. It opens the file through the
 * file-system service and reads nodes one by one with a reader from the factory. It stops at the
 * first element that has an attribute whose value is the ITS namespace URI, and a missing file
 * gives false.
 */
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    public class ITSFormatChecker
    {
        private readonly IFileSystemService _fileSystemService;
        private readonly IXmlNodeReaderFactory _nodeReaderFactory;

        private const string ItsNamespaceUri = "http://www.w3.org/2005/11/its";

        public ITSFormatChecker(IFileSystemService fileSystemService, IXmlNodeReaderFactory nodeReaderFactory)
        {
            _fileSystemService = fileSystemService;
            _nodeReaderFactory = nodeReaderFactory;
        }

        public bool IsItsNamespaceUsedInRootElement(string filePath)
        {
            if (!_fileSystemService.FileExists(filePath))
            {
                return false;
            }

            using (var stream = _fileSystemService.OpenRead(filePath))
            {
                var nodeReader = _nodeReaderFactory.CreateReader(stream, Encoding.UTF8, true);
                return ItsNamespaceIsUsed(nodeReader);
            }
        }

        /// <summary>
        /// The scan is not limited to the root element: any element in document order can match,
        /// and reading ends at the first match or when Read returns null.
        /// </summary>
        private bool ItsNamespaceIsUsed(IXmlNodeReader nodeReader)
        {
            XmlNode node;
            while ((node = nodeReader.Read()) != null)
            {
                if (node.Type == XmlNodeType.Element && HasItsNamespaceMapping((ElementNode)node))
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasItsNamespaceMapping(ElementNode elementNode)
        {
            // Only attribute values are compared, so any attribute holding the URI counts, not
            // just namespace declarations.
            return elementNode.Attributes.Any(attr => attr.Value == ItsNamespaceUri);
        }
    }
}
