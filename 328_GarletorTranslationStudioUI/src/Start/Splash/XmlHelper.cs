/*
 * Removes every CRLF pair and tab from a string; a lone CR or LF stays.
 */
namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal static class XmlHelper
    {
        public static string CleanXml(string xml)
        {
            return xml.Replace("\r\n", "").Replace("\t", "");
        }
    }
}
