/*
 * Maps quick-insert ids and formatting names to the TTML markup the filter writes. The hyphen
 * quick inserts map to Unicode characters, and bold, italic and underline map to style attribute
 * name/value pairs. The two later tables are built from AttributeKeyValueByFormatting, so editing
 * a pair there changes all three tables. Static initialisers run in textual order, so that table
 * has to stay declared before the tables that read it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
    public static class TtmlQuickTagConstants
    {
		/// <summary>
		/// The {0} slot receives the attribute text placed after "span ".
		/// </summary>
		public const string ContentFormattingStart = "<span {0}>";
		public const string ContentFormattingEnd = "</span>";
		public const string ContentFormattingTag = "span";
		public const char NonBreakHyphenUnicodeCharacter = '\u2011';
		public const char SoftHyphenUnicodeCharacter = '\u00ad';
		/// <summary>
		/// Keys are the quick insert ids as strings. U+2011 is the non-breaking hyphen and U+00AD
		/// is the soft hyphen.
		/// </summary>
		public static readonly IReadOnlyDictionary<string, char> HyphenCharacterMapping = new Dictionary<string, char> 
		{
			{ QuickInsertIds.NonBreakingHyphen.ToString(), NonBreakHyphenUnicodeCharacter },
			{ QuickInsertIds.OptionalHyphen.ToString(), SoftHyphenUnicodeCharacter }
		};

		public static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> AttributeKeyValueByFormatting =
			new Dictionary<string, KeyValuePair<string, string>>
			{
				{ Bold.Name, new KeyValuePair<string, string>("fontWeight", "bold") },
				{ Italic.Name, new KeyValuePair<string, string>("fontStyle", "italic") },
				{ Underline.Name, new KeyValuePair<string, string>("textDecoration", "underline") }
			};

		/// <summary>
		/// Each key is an attribute name followed by "={0}". For Bold, string.Format of
		/// "fontWeight={0}" with "bold" gives "fontWeight=bold".
		/// </summary>
		public static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> StringFormatAttributeKeyValue =
			new Dictionary<string, KeyValuePair<string, string>>
			{
				{ Bold.Name, new KeyValuePair<string, string>(AttributeKeyValueByFormatting[Bold.Name].Key + "={0}" , AttributeKeyValueByFormatting[Bold.Name].Value) },
				{ Italic.Name, new KeyValuePair<string, string>(AttributeKeyValueByFormatting[Italic.Name].Key + "={0}", AttributeKeyValueByFormatting[Italic.Name].Value) },
				{ Underline.Name, new KeyValuePair<string, string>(AttributeKeyValueByFormatting[Underline.Name].Key + "={0}", AttributeKeyValueByFormatting[Underline.Name].Value) },
			};

        /// <summary>
        /// Gives the same pairs, looked up by the inline tag names b, i and u.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> AttributeKeyValueByQuickInsertTagName =
            new Dictionary<string, KeyValuePair<string, string>>
            {
                { "b", AttributeKeyValueByFormatting[Bold.Name] },
                { "i", AttributeKeyValueByFormatting[Italic.Name] },
                { "u", AttributeKeyValueByFormatting[Underline.Name] }
            };
    }
}
