using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji
{
    /// <summary>
    /// What the Office filters' emoji processing shares about the placeholders a symbol extension
    /// (an emoji Word writes as alternate content) is read into.
    /// </summary>
    internal static class EmojiParserProcessorCommon
    {
        private static readonly Regex ValueAttributeRegex = new Regex("\\svalue=\"(?<value>[^\"]*)\"", RegexOptions.Compiled);

        /// <summary>
        /// The text a symbol extension placeholder stands for: its value attribute
        /// (&lt;symbolExtension value="..."/&gt;), unescaped; empty when it has none.
        /// </summary>
        public static string GetStringFromSymbolExtensionPlaceholder(IPlaceholderTag placeholder)
        {
            var match = ValueAttributeRegex.Match(placeholder.Properties.TagContent ?? string.Empty);
            if (!match.Success)
            {
                return string.Empty;
            }

            return match.Groups["value"].Value
                .Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
