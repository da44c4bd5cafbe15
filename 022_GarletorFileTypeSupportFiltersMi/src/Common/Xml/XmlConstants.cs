/*
 * Parts of the xml:space="preserve" attribute, which tells XML readers to keep whitespace in an
 * element's text as written.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Xml
{
    internal static class XmlConstants
    {
        public const string XmlNamespacePrefix = "xml";

        public const string SpaceAttribute = "space";
        public const string SpaceValue = "preserve";
    }
}
