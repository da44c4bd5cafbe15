/*
 * Strips Windows line breaks and tabs from markup text; lone newline characters stay.
 */
namespace Garletor.TranslationStudio.Start.Splash
{
    internal class XmlHelper
    {
        public static string CleanXml(string xml)
        {
            return xml.Replace("\r\n", "").Replace("\t", "");
        }
    }
}
