/*
 * Contract for loading an XDocument from a file path and saving one back to a path.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
	internal interface IXmlDocumentService
	{
		XDocument Load(string filePath, bool preserveWhitespace = false);
		void Save(XDocument xmlDocument, string filePath);
	}
}
