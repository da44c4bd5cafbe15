/*
 * Creates, loads and saves XML documents by file path; preserveWhitespace defaults to false when
 * loading.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal interface IXmlDocumentService
    {
        XDocument CreateXDocument();
        XDocument Load(string filePath, bool preserveWhitespace = false);
        void Save(XDocument xmlDocument, string filePath);
    }
}
