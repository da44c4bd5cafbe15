/*
 * Pairs a parsed custom XML document with its relative path in the package.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    internal class CustomXmlItem
    {
        public XDocument CustomXml { get; set; }

        public string RelativeFilePath { get; set; }
    }
}
