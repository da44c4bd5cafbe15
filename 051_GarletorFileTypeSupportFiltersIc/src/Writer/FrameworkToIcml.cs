using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer
{
    /// <summary>
    /// Turns framework text back into ICML values; the reverse of <see cref="DynamicParser.IcmlToFramework"/>.
    /// </summary>
    internal static class FrameworkToIcml
    {
        /// <summary>
        /// Characters that can't stand as they are in an ICML value (control characters, line and paragraph
        /// separators) as numeric character references: a tab gives "&amp;#x9;".
        /// </summary>
        public static string EncodeSpecialSigns(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c < ' ' || c == '\u2028' || c == '\u2029')
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "&#x{0:X};", (int)c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Escapes the markup characters; an ampersand that begins a character reference stays.
        /// </summary>
        public static string TextToXmlTags(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '&':
                        sb.Append(i + 1 < text.Length && text[i + 1] == '#' ? "&" : "&amp;");
                        break;
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    case '"':
                        sb.Append("&quot;");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
