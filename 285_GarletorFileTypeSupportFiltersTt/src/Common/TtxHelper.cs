using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Ttx.Common
{
    public static class TtxHelper
    {
        /// <summary>
        /// Reads an attribute from the start tag of a node's text, e.g. "Type" from
        /// &lt;ut Type="start"&gt;...; null when the start tag has no such attribute. The value is
        /// returned as written, without unescaping.
        /// </summary>
        public static string GetAttributeValue(string nodeText, string attributeName)
        {
            if (string.IsNullOrEmpty(nodeText))
            {
                return null;
            }

            var startTagEnd = nodeText.IndexOf('>');
            var startTag = startTagEnd == -1 ? nodeText : nodeText.Substring(0, startTagEnd + 1);
            var match = Regex.Match(startTag, @"\s" + Regex.Escape(attributeName) + @"\s*=\s*(""([^""]*)""|'([^']*)')");
            if (!match.Success)
            {
                return null;
            }

            return match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value;
        }
    }
}
