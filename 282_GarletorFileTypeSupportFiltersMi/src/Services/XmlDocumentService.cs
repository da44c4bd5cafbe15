/*
 * Loads XML files into XDocument through the file service, with settings applied to the reader,
 * and saves documents back to a path.
 */
using System.Xml;
using System.Xml.Linq;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class XmlDocumentService: IXmlDocumentService
    {
        private readonly IFileService _fileService;

        public XmlDocumentService(IFileService fileService)
        {
            _fileService = fileService;
        }

        public XDocument Load(string filePath, bool preserveWhitespace = false)
        {
            using (var fileStream = _fileService.Open(filePath))
            {
                // DTDs are parsed, but with no resolver no external resource is fetched, and
                // entity expansion is capped at 10,000,000 characters. Whitespace is dropped
                // unless preserveWhitespace is set, and in that case the load option keeps it in
                // the tree.
                var settings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Parse,
                    MaxCharactersFromEntities = 10000000,
                    XmlResolver = null,
                    IgnoreWhitespace = !preserveWhitespace
                };
                using (var reader = XmlReader.Create(fileStream, settings))
                {
                    return preserveWhitespace 
                        ? XDocument.Load(reader, LoadOptions.PreserveWhitespace) 
                        : XDocument.Load(reader);
                }
            }
        }

        public void Save(XDocument xmlDocument, string filePath)
        {
            // Formatting is disabled, so no indentation or line breaks are added to the saved
            // markup.
            xmlDocument.Save(filePath, SaveOptions.DisableFormatting);
        }
    }
}
