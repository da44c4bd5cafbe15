namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    ///     Contains constants used for bidi parsing.
    /// </summary>
    internal static class BidiConstants
    {
        #region Public Static Constants

        public const string Bdo = "w:bdo";
        public const string Dir = "w:dir";
        public const string BiDiStartTag = "<w:dir";
        public const string BiDiEndTag = "</w:dir>";
        /// <summary>
        /// Ends an embedding or override that was opened by one of the four characters below.
        /// </summary>
        public const char PopDirFormatChar = '\u202C';

        /// <summary>
        /// The private characters are exposed only through the tables below, which are keyed by
        /// "rtl"/"ltr" or by the character itself.
        /// </summary>
        private const char LtrEmbeddedChar = '\u202A';
        private const char RtLEmbeddedChar = '\u202B';
        private const char RtlOverrideChar = '\u202E';
        private const char LtrOverrideChar = '\u202D';

        #endregion

        #region Public Static Fields

        /// <summary>
        ///     Override chars of characters used to generate Bidi Override runs.
        ///     'rtl' is used for RTL text embedded in LTR text and 'ltr' is the other way around.
        /// </summary>
        public static readonly Dictionary<string, char> BidiOverride = new Dictionary<string, char>
        {
            {
                "rtl", RtlOverrideChar
            },
            {
                "ltr", LtrOverrideChar
            }
        };

        /// <summary>
        ///     Embedded chars of characters used to generate Bidi Embedded runs.
        ///     'rtl' is used for RTL text embedded in LTR text and 'ltr' is the other way around.
        /// </summary>
        public static readonly Dictionary<string, char> BidiEmbedded = new Dictionary<string, char>
        {
            {
                "rtl", RtLEmbeddedChar
            },
            {
                "ltr", LtrEmbeddedChar
            }
        };

        /// <summary>
        ///     The mapping of the BiDi insert block start tag (bdo or dir) for rtl embedding and override
        /// </summary>
        public static readonly IDictionary<char, string> BiDiInsertStartTagWithRtlAttribute =
            new Dictionary<char, string>
            {
                {
                    RtLEmbeddedChar, "<w:dir w:val=\"rtl\">"
                },
                {
                    RtlOverrideChar, "<w:bdo w:val=\"rtl\">"
                }
            };

        /// <summary>
        ///     The mapping of the BiDi insert block start tag (bdo or dir) for ltr embedding and override
        /// </summary>
        public static readonly IDictionary<char, string> BiDiInsertStartTagWithLtrAttribute =
            new Dictionary<char, string>
            {
                {
                    LtrEmbeddedChar, "<w:dir w:val=\"ltr\">"
                },
                {
                    LtrOverrideChar, "<w:bdo w:val=\"ltr\">"
                }
            };

        /// <summary>
        ///     Provides the mapping of the embedding and override chars to the matching
        ///     BiDi end tag (bdo or dir)
        /// </summary>
        public static readonly IDictionary<char, string> BiDiInsertEndTagTable = new Dictionary<char, string>
        {
            {
                LtrEmbeddedChar, BiDiEndTag
            },
            {
                RtLEmbeddedChar, BiDiEndTag
            },
            {
                LtrOverrideChar, "</w:bdo>"
            },
            {
                RtlOverrideChar, "</w:bdo>"
            }
        };

        #endregion
    }
}
