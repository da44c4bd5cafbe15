/*
 * Holds composite format strings for building XML-style opening, closing, attribute-bearing and
 * self-closing tags, plus the name of the unique id attribute.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common
{
    internal class FileFormatConst
    {
        public const string TAG_CLOSE_FORMAT = "</{0}>";
        public const string TAG_OPEN_FORMAT = "<{0}>";
        public const string TAG_OPEN_WITH_ATTR_FORMAT = "<{0} {1}>";
        public const string TAG_ATTR_FORMAT = "{0}=\"{1}\"";
        public const string TAG_PLACEHOLDER_WITH_ATTR_FORMAT = "<{0} {1}/>";

        public const string ATTRIB_UNIQUE_ID = "uniqueid";
    }
}
