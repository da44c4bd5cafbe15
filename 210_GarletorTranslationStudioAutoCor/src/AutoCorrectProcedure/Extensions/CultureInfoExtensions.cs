/*
 * Maps a culture to its typographic quote and apostrophe characters using two lookup tables: one
 * for double quotes and one for single quotes. Each lookup first tries the lowercased full culture
 * name, then the two-letter ISO language name, then the default entry, so a lookup always yields a
 * character. CultureDependentQuotes combines these lookups with the straight quotes into the
 * character set that quote trimming strips from words.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;

/// <summary>
/// Both tables are static and shared by every caller, and their keys are lowercase. A regional key
/// such as "de-ch" matches only because each lookup lowercases the culture name first. A key added
/// twice would make the collection initializer throw when the type is first used.
/// </summary>
internal static class CultureInfoExtensions
{
    /// <summary>
    /// This dictionary defines the correct opening and closing quotes.
    /// Sources:
    /// https://unicode-org.github.io/cldr-staging/charts/28/exemplars/by_type/punctuation.html#au-row
    /// https://unicode-org.github.io/cldr/ldml/tr35-general.html#Alt_Quotation
    /// </summary>
    private static readonly Dictionary<string, Quotes> Apostrophes = new() {
        {string.Empty, new Quotes('‘', '’')},
        {"ar", new Quotes('‘', '‘')},
        {"cs", new Quotes('‚', '‘')},
        {"da", new Quotes('’', '’')},
        {"et", new Quotes('’', '’')},
        {"fi", new Quotes('’', '’')},
        {"de", new Quotes('‚', '‘')},
        {"de-ch", new Quotes('‚', '‘', '’')},
        {"hu", new Quotes('’', '’')},
        {"is", new Quotes('‚', '‘')},
        {"lt", new Quotes('‚', '‘')},
        {"ro", new Quotes('‚', '’')},
        {"sk", new Quotes('‚', '‘')},
        {"sv", new Quotes('’', '’')},
    };

    /// <summary>
    /// This dictionary defines the correct opening and closing quotes.
    /// https://unicode-org.github.io/cldr-staging/charts/28/exemplars/by_type/punctuation.html#au-row
    /// https://unicode-org.github.io/cldr/ldml/tr35-general.html#Alt_Quotation
    /// </summary>
    private static readonly Dictionary<string, Quotes> quotes = new() {
        {string.Empty, new Quotes('“', '”')},
        {"af", new Quotes('“', '”')},
        {"sq", new Quotes('“', '”')},
        {"ar", new Quotes('“', '”')},
        {"hy", new Quotes('“', '”')},
        {"az", new Quotes('“', '”')},
        {"eu", new Quotes('“', '”')},
        {"be", new Quotes('“', '”')},
        {"bg", new Quotes('“', '”')},
        {"ca", new Quotes('“', '”')},
        {"hr", new Quotes('„', '“')},
        {"cs", new Quotes('„', '“')},
        {"da", new Quotes('”', '”')},
        {"nl", new Quotes('“', '”')},
        {"en-gb", new Quotes('“', '”')},
        {"en", new Quotes('“', '”')},
        {"eo", new Quotes('“', '”')},
        {"et", new Quotes('„', '“')},
        {"fil", new Quotes('“', '”')},
        {"fi", new Quotes('”', '”')},
        {"fr", new Quotes('«', '»')},
        {"che", new Quotes('«', '»')},
        {"ka", new Quotes('„', '“')},
        {"de", new Quotes('„', '“')},
        {"de-ch", new Quotes('«', '»')},
        {"fr-ch", new Quotes('«', '»')},
        {"el", new Quotes('«', '»')},
        {"he", new Quotes('"', '"')},
        {"hu", new Quotes('„', '”')},
        {"is", new Quotes('„', '“')},
        {"id", new Quotes('“', '”')},
        {"it", new Quotes('“', '”')},
        {"it-ch", new Quotes('«', '»')},
        {"ja", new Quotes('「', '」')},
        {"ko", new Quotes('“', '”')},
        {"lv", new Quotes('“', '”')},
        {"lt", new Quotes('„', '“')},
        {"mk", new Quotes('„', '“')},
        {"nb", new Quotes('«', '»')},
        {"nb-sj", new Quotes('«', '»')},
        {"nn", new Quotes('«', '»')},
        {"no", new Quotes('«', '»')},
        {"pl", new Quotes('„', '”')},
        {"pt-br", new Quotes('“', '”')},
        {"pt-pt", new Quotes('“', '”')},
        {"ro", new Quotes('„', '”')},
        {"ru", new Quotes('«', '»')},
        {"sr", new Quotes('„', '“')},
        {"sk", new Quotes('„', '“')},
        {"sl", new Quotes('»', '«')},
        {"es-es", new Quotes('«', '»')},
        {"es", new Quotes('“', '”')},
        {"sv", new Quotes('”', '”')},
        {"th", new Quotes('“', '”')},
        {"tr", new Quotes('“', '”')},
        {"uk", new Quotes('«', '»')},
        {"vi", new Quotes('“', '”')},
    };

    /// <summary>
    /// Holds one table entry. Possesive is read only from the apostrophe table.
    /// </summary>
    private struct Quotes
    {
        /// <summary>
        /// Chaining to this() zero-initializes the struct first, which lets the constructor assign
        /// through the auto-property setters. This two-argument form sets Possesive equal to the
        /// closing character, and every apostrophe entry except "de-ch" uses it.
        /// </summary>
        public Quotes(char opening, char closing) : this()
        {
            Opening = opening;
            Closing = closing;
            Possesive = closing;
        }

        /// <summary>
        /// Used where the possessive character differs from the closing one. For "de-ch" the
        /// closing apostrophe is ‘ but the possessive is ’.
        /// </summary>
        public Quotes(char opening, char closing, char possesive) : this()
        {
            Opening = opening;
            Closing = closing;
            Possesive = possesive;
        }

        public char Opening { get; private set; }
        public char Closing { get; private set; }
        public char Possesive { get; private set; }
    }

    /// <summary>
    /// Example: "de-AT" lowercases to "de-at", which has no entry, so the two-letter name "de"
    /// gives „. "de-CH" matches its own entry and gives «. "zh-CN" matches neither and gets “ from
    /// the default entry.
    /// </summary>
    public static char OpeningSmartQuote(this CultureInfo cultureInfo)
    {
        // Lowercasing is required before the first lookup; without it "de-CH" would miss its own
        // entry and fall back to the plain "de" quotes.
        string fullName = cultureInfo.Name.ToLower();
        if (quotes.ContainsKey(fullName))
            return quotes[fullName].Opening;

        string twoLetterName = cultureInfo.TwoLetterISOLanguageName;
        // This second lookup covers regional variants that have no entry of their own.
        return quotes.ContainsKey(twoLetterName) ? quotes[twoLetterName].Opening : quotes[string.Empty].Opening;
    }

    /// <summary>
    /// Uses the same three-step lookup as OpeningSmartQuote. "sl" shows the two sides can be
    /// swapped: opening », closing «.
    /// </summary>
    public static char ClosingSmartQuote(this CultureInfo cultureInfo)
    {
        string fullName = cultureInfo.Name.ToLower();
        if (quotes.ContainsKey(fullName))
            return quotes[fullName].Closing;

        string twoLetterName = cultureInfo.TwoLetterISOLanguageName;
        return quotes.ContainsKey(twoLetterName) ? quotes[twoLetterName].Closing : quotes[string.Empty].Closing;
    }

    /// <summary>
    /// The apostrophe table is much smaller, so languages such as "fr" or "en" fall through to the
    /// default ‘ and ’.
    /// </summary>
    public static char OpeningSmartApostrophe(this CultureInfo cultureInfo)
    {
        string fullName = cultureInfo.Name.ToLower();
        if (Apostrophes.ContainsKey(fullName))
            return Apostrophes[fullName].Opening;

        string twoLetterName = cultureInfo.TwoLetterISOLanguageName;
        return Apostrophes.ContainsKey(twoLetterName) ? Apostrophes[twoLetterName].Opening : Apostrophes[string.Empty].Opening;
    }

    public static char ClosingSmartApostrophe(this CultureInfo cultureInfo)
    {
        string fullName = cultureInfo.Name.ToLower();
        if (Apostrophes.ContainsKey(fullName))
            return Apostrophes[fullName].Closing;

        string twoLetterName = cultureInfo.TwoLetterISOLanguageName;
        return Apostrophes.ContainsKey(twoLetterName) ? Apostrophes[twoLetterName].Closing : Apostrophes[string.Empty].Closing;
    }

    /// <summary>
    /// Returns the entry's third value. Only for "de-ch" does it differ from
    /// ClosingSmartApostrophe, giving ’ where the closing apostrophe is ‘.
    /// </summary>
    public static char PossesiveApostrophe(this CultureInfo cultureInfo)
    {
        string fullName = cultureInfo.Name.ToLower();
        if (Apostrophes.ContainsKey(fullName))
            return Apostrophes[fullName].Possesive;

        string twoLetterName = cultureInfo.TwoLetterISOLanguageName;
        return Apostrophes.ContainsKey(twoLetterName) ? Apostrophes[twoLetterName].Possesive : Apostrophes[string.Empty].Possesive;
    }

    /// <summary>
    /// Only the two-letter language name is compared, so every French culture ("fr-FR", "fr-CH",
    /// "fr-CA") returns true and all other cultures return false.
    /// </summary>
    public static bool WhitespaceUsedWithSmartQuote(this CultureInfo cultureInfo)
    {
        return string.Compare(cultureInfo.TwoLetterISOLanguageName, "fr", StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Returns all the dependent quotes regarded to the current culture
    /// </summary>
    public static char[] CultureDependentQuotes(this CultureInfo cultureInfo)
    {
        char openingSmartQuote = cultureInfo.OpeningSmartQuote();
        char closingSmartQuote = cultureInfo.ClosingSmartQuote();
        char openingSmartApostrophe = cultureInfo.OpeningSmartApostrophe();
        char closingSmartApostrophe = cultureInfo.ClosingSmartApostrophe();

        // The straight double and single quotes are always included, so words typed with plain
        // quotes are trimmed too. The array may hold repeats, as for "da", whose apostrophe is ’
        // at both ends.
        char[] quotes = new[] { openingSmartQuote, closingSmartQuote, openingSmartApostrophe, closingSmartApostrophe, '"', '\'' };
        // For cultures flagged as using whitespace with smart quotes, the no-break space U+00A0 is
        // added as a seventh character. Trimming then strips that spacing along with the quotes
        // around a word.
        return cultureInfo.WhitespaceUsedWithSmartQuote() ? new[] { openingSmartQuote, closingSmartQuote, openingSmartApostrophe, closingSmartApostrophe, '"', '\'', '\xA0' } : quotes;
    }
}
