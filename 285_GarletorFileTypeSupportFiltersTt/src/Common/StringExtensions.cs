using System.Security;

namespace Garletor.FileTypeSupport.Filters.Ttx.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// Escapes the five XML special characters, so the text can go back into markup as it is.
        /// </summary>
        public static string EscapeXml(this string text)
        {
            return text == null ? null : SecurityElement.Escape(text);
        }

        /// <summary>
        /// The text between the end of the node's start tag and the start of its end tag, as
        /// written in the file; a node without content gives an empty string.
        /// </summary>
        public static string GetXmlNodeContent(this string nodeText)
        {
            if (string.IsNullOrEmpty(nodeText))
            {
                return string.Empty;
            }

            var contentStart = nodeText.IndexOf('>');
            var contentEnd = nodeText.LastIndexOf('<');
            if (contentStart == -1 || contentEnd <= contentStart)
            {
                return string.Empty;
            }

            return nodeText.Substring(contentStart + 1, contentEnd - contentStart - 1);
        }
    }
}
