/*
 * Gathers constants for bidirectional text. These include language-code prefixes, Word direction
 * element names, and the Unicode directional formatting control characters. Lookup tables map a
 * direction value to a control character, and map a control character to the matching w:dir or
 * w:bdo start or end tag.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class BidiConstants
    {
        /// <summary>
        /// Prefixes that a language code starts with for Hebrew and Arabic.
        /// </summary>
        public const string Hebrew = "he-";
        public const string Arabic = "ar-";
        /// <summary>
        /// Holds the right and then the left double quotation mark.
        /// </summary>
        public const string EnglishQuotes = "”“";
        
        public const string Bdo = "w:bdo";
        public const string Dir = "w:dir";

        /// <summary>
        /// U+202A and U+202B are the Unicode left-to-right and right-to-left embedding characters.
        /// </summary>
        private const char LtrEmbeddedChar = '\u202A';
        private const char RtLEmbeddedChar = '\u202B';
        
        /// <summary>
        /// U+202C, pop directional formatting, ends the most recent embedding or override.
        /// </summary>
        public const char PopDirFormatChar = '\u202C';
        private const char RtlOverrideChar = '\u202E';
        private const char LtrOverrideChar = '\u202D';

        /// <summary>
        /// Degree Celsius sign and degree sign.
        /// </summary>
        public static readonly char[] SpecialSymbols = { '℃', '°' };

        /// <summary>
        /// Keyed by the direction values "rtl" and "ltr"; returns the override control character
        /// for that direction.
        /// </summary>
        public static readonly Dictionary<string, char> BidiOverride = new Dictionary<string, char>
        {
            { "rtl", RtlOverrideChar},
            { "ltr", LtrOverrideChar}
        };

        public static readonly Dictionary<string, char> BidiEmbedded = new Dictionary<string, char>
        {
            { "rtl", RtLEmbeddedChar},
            { "ltr", LtrEmbeddedChar}
        };

        /// <summary>
        /// Right-to-left embedding opens w:dir and right-to-left override opens w:bdo, each with
        /// w:val set to rtl.
        /// </summary>
        public static readonly IDictionary<char, string> BiDiInsertStartTagWithRtlAttribute =
            new Dictionary<char, string>
            {
                { RtLEmbeddedChar, "<w:dir w:val=\"rtl\">" },
                { RtlOverrideChar, "<w:bdo w:val=\"rtl\">" }
            };

        public static readonly IDictionary<char, string> BiDiInsertStartTagWithLtrAttribute =
            new Dictionary<char, string>
            {
                { LtrEmbeddedChar, "<w:dir w:val=\"ltr\">" },
                { LtrOverrideChar, "<w:bdo w:val=\"ltr\">" }
            };

        /// <summary>
        /// All four control characters appear here; both directions of one kind share an end tag,
        /// so the embeddings close with &lt;/w:dir&gt; and the overrides with &lt;/w:bdo&gt;.
        /// </summary>
        public static readonly IDictionary<char, string> BiDiInsertEndTagTable =
            new Dictionary<char, string>
            {
                { LtrEmbeddedChar, "</w:dir>" },
                { RtLEmbeddedChar, "</w:dir>" },
                { LtrOverrideChar, "</w:bdo>" },
                { RtlOverrideChar, "</w:bdo>" }
            };
    }
}
