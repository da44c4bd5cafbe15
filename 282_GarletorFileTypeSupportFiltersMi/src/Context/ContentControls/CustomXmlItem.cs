/*
 * Pairs a parsed custom XML document with its relative file path.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
	internal class CustomXmlItem
	{
		public XDocument CustomXml { get; set; }
		public string RelativeFilePath { get; set; }
	}
}
