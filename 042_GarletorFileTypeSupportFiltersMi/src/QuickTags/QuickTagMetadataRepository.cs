/*
 * Maps a quick tag's command id to the run property it stands for, as a pair of element name and
 * markup. The six default quick tags are keyed by the names of their QuickTagDefaultId values, and
 * the rest by fixed "Documents." ids. The table is static, built once and shared by every
 * instance; TryGetParserMetadataForQuickTag is the only way to read it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.QuickTags
{
    /// <summary>
    /// The metadata a quick tag's markup carries, as the parser would have set it, so that the
    /// writer writes a quick-inserted formatting tag like a read one: the run property it stands
    /// for, under its element name.
    /// </summary>
    internal class QuickTagMetadataRepository
    {
        /// <summary>
        /// Switch-off tags reuse the element of the matching switch-on tag with a val of 0, none or
        /// baseline; for example, NoBold yields w:b with &lt;w:b w:val="0"/&gt;. NoSubscript and
        /// NoSuperscript give the same pair. Keys use the default string comparer, so they match
        /// case-sensitively.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> ParserMetadata = new Dictionary<string, KeyValuePair<string, string>>
        {
            { QuickTagDefaultId.Bold.ToString(), RunProperty("w:b", "<w:b/>") },
            { QuickTagDefaultId.Italic.ToString(), RunProperty("w:i", "<w:i/>") },
            { QuickTagDefaultId.Underline.ToString(), RunProperty("w:u", "<w:u w:val=\"single\"/>") },
            { QuickTagDefaultId.Superscript.ToString(), RunProperty("w:vertAlign", "<w:vertAlign w:val=\"superscript\"/>") },
            { QuickTagDefaultId.Subscript.ToString(), RunProperty("w:vertAlign", "<w:vertAlign w:val=\"subscript\"/>") },
            { QuickTagDefaultId.SmallCaps.ToString(), RunProperty("w:smallCaps", "<w:smallCaps/>") },
            { "Documents.Strike", RunProperty("w:strike", "<w:strike/>") },
            { "Documents.NoBold", RunProperty("w:b", "<w:b w:val=\"0\"/>") },
            { "Documents.NoItalic", RunProperty("w:i", "<w:i w:val=\"0\"/>") },
            { "Documents.NoUnderlining", RunProperty("w:u", "<w:u w:val=\"none\"/>") },
            { "Documents.NoStrike", RunProperty("w:strike", "<w:strike w:val=\"0\"/>") },
            { "Documents.NoSubscript", RunProperty("w:vertAlign", "<w:vertAlign w:val=\"baseline\"/>") },
            { "Documents.NoSuperscript", RunProperty("w:vertAlign", "<w:vertAlign w:val=\"baseline\"/>") },
            { "Documents.NoSmallCaps", RunProperty("w:smallCaps", "<w:smallCaps w:val=\"0\"/>") },
            { "Documents.HighlightColor", RunProperty("w:highlight", "<w:highlight w:val=\"yellow\"/>") },
            { "Documents.NoHighlightColor", RunProperty("w:highlight", "<w:highlight w:val=\"none\"/>") }
        };

        /// <summary>
        /// For an unknown id this returns false, and metadata is then the default pair, whose Key
        /// and Value are both null.
        /// </summary>
        public bool TryGetParserMetadataForQuickTag(string commandId, out KeyValuePair<string, string> metadata)
        {
            return ParserMetadata.TryGetValue(commandId, out metadata);
        }

        /// <summary>
        /// Key is the element name and Value the full markup; callers read them through these two
        /// properties.
        /// </summary>
        private static KeyValuePair<string, string> RunProperty(string elementName, string markup)
        {
            return new KeyValuePair<string, string>(elementName, markup);
        }
    }
}
