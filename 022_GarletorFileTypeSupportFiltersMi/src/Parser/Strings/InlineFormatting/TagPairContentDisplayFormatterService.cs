using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
    /// <summary>
    /// Shows the formatting of a content formatting tag pair in its tag content, one attribute for
    /// each formatting item ("&lt;cf bold=\"True\" size=\"11\"&gt;"), in the order of the items.
    /// </summary>
    internal class TagPairContentDisplayFormatterService
    {
        private const string DisplayText = "cf";

        public void ApplyDisplayStrings(ITagPair formattingTagPair, RunProperties tagPairRunProperties)
        {
            var startTagContent = new StringBuilder("<cf");
            var formatting = formattingTagPair.StartTagProperties.Formatting;
            if (formatting != null)
            {
                foreach (var item in formatting.Values.Where(item => item != null))
                {
                    startTagContent.Append(' ').Append(FormatName(item.FormattingName)).Append("=\"").Append(Escape(item.StringValue)).Append('"');
                }
            }

            formattingTagPair.StartTagProperties.TagContent = startTagContent.Append('>').ToString();
            formattingTagPair.StartTagProperties.DisplayText = DisplayText;
            formattingTagPair.EndTagProperties.TagContent = "</cf>";
            formattingTagPair.EndTagProperties.DisplayText = DisplayText;
        }

        /// <summary>
        /// "TextColor" gives "textcolor": the attribute name is the formatting name in lower case,
        /// without spaces.
        /// </summary>
        private static string FormatName(string formattingName)
        {
            return formattingName.Replace(" ", string.Empty).ToLowerInvariant();
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
        }
    }
}
