/*
 * Shared strings: the xml:space attribute and its preserve value, a marker name, a fixed UTC
 * timestamp, and format patterns whose {0} takes an element name to build start, end and empty
 * tags.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal static class CommonConstants
    {
        public const string Colon = ":";
        public const string XmlSpace = "xml:space";
        public const string Preserve = "preserve";
        public const string GarletorAutoCloned = "GARLETOR:AutoCloned";

        public const string FakeDate = "2012-11-22T14:33:33Z";

        public const string GenericStartTag = "<{0}>";
        public const string GenericEndTag = "</{0}>";
        public const string GenericEmptyTag = "<{0}/>";
    }
}
