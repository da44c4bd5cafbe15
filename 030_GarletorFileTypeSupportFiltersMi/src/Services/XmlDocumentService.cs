/*
 * Loads and saves XDocument instances. Files are opened for reading through IFileService, while
 * saving writes straight to the path after making sure the parent folder exists.
 */
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class XmlDocumentService : IXmlDocumentService
    {
        private readonly IFileService _fileService;

        public XmlDocumentService(IFileService fileService)
        {
            _fileService = fileService;
        }

        public XDocument CreateXDocument()
        {
            return new XDocument();
        }

        public XDocument Load(string filePath, bool preserveWhitespace = false)
        {
            // The stream is disposed once loading ends, because XDocument.Load reads it fully
            // before returning.
            using (var inputStream = _fileService.Open(filePath))
            {
                return preserveWhitespace ? XDocument.Load(inputStream, LoadOptions.PreserveWhitespace) : XDocument.Load(inputStream);
            }
        }

        public void Save(XDocument xmlDocument, string filePath)
        {
            this.EnsureFolderExists(filePath);
            // Output is written with no added indentation or line breaks.
            xmlDocument.Save(filePath, SaveOptions.DisableFormatting);
        }

        private void EnsureFolderExists (string path)
        {
            // The path names a file, so its Parent is the folder that must exist; Create also
            // makes any missing ancestor folders.
            var directory = _fileService.GetDirectoryInfo(path).Parent;

            if (!directory.Exists)
            {
                directory.Create();
            }
        }

    }
}
