/*
 * Declares shared enumerations with no state or methods, so no call order applies. SearchOption is
 * a flag set whose bits combine: CaseInsensitive | DiacriticsInsensitive gives 3, and None (0)
 * leaves comparisons exact. TagType names the kinds of markup tag, including start and end tags
 * that have no partner. UnicodeBlock gives each Unicode block a consecutive integer value.
 */
using System;

namespace Garletor.LanguagePlatform.Core
{
    /// <summary>
    /// Options that adjust the comparison and search behaviour.
    /// </summary>
    [Flags]
    public enum SearchOption
    {
        /// <summary>
        /// No special options.
        /// </summary>
        None = 0,
        /// <summary>
        /// Ignore case differences.
        /// </summary>
        CaseInsensitive = 1,
        /// <summary>
        /// Ignore diacritics.
        /// </summary>
        DiacriticsInsensitive = 2
    }

    ///<summary>
    /// The types of tags, for both XML (TMX) and LP tags.
    ///</summary>
    public enum TagType
    {
        ///<summary>
        /// Undefined; implementation dependent.
        ///</summary>
        Undefined = 0,
        ///<summary>
        /// A start tag.
        ///</summary>
        Start = 1,
        ///<summary>
        /// An end tag.
        ///</summary>
        End = 2,
        ///<summary>
        /// A standalone tag.
        ///</summary>
        Standalone = 3,
        ///<summary>
        /// A text placeholder.
        ///</summary>
        TextPlaceholder = 4,
        ///<summary>
        /// A locked content tag.
        ///</summary>
        LockedContent = 5,
        ///<summary>
        /// An unmatched start tag.
        ///</summary>
        UnmatchedStart = 6,
        ///<summary>
        /// An unmatched end tag.
        ///</summary>
        UnmatchedEnd = 7
    };

    /// <summary>
    /// The Unicode blocks a character can belong to.
    /// </summary>
    public enum UnicodeBlock
    {
        /// <summary>
        /// Zero is the value that any field, array element or default(UnicodeBlock) of this type
        /// holds until it is set, so such a value reads as Unknown. The other members are numbered
        /// consecutively from 1, so inserting one in the middle shifts every later value and
        /// changes any code that stores or compares the numbers.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// From here on, members follow the blocks of the Basic Multilingual Plane in ascending
        /// order of their first code point, from Basic Latin at U+0000 up to Specials at U+FFF0. A
        /// larger value therefore marks a higher block, and no block above U+FFFF has a member.
        /// </summary>
        BasicLatin = 1,
        Latin1Supplement = 2,
        LatinExtendedA = 3,
        LatinExtendedB = 4,
        IPAExtensions = 5,
        SpacingModifierLetters = 6,
        CombiningDiacriticalMarks = 7,
        GreekAndCoptic = 8,
        Cyrillic = 9,
        CyrillicSupplement = 10,
        Armenian = 11,
        Hebrew = 12,
        Arabic = 13,
        Syriac = 14,
        ArabicSupplement = 15,
        Thaana = 16,
        NKo = 17,
        Devanagari = 18,
        Bengali = 19,
        Gurmukhi = 20,
        Gujarati = 21,
        Oriya = 22,
        Tamil = 23,
        Telugu = 24,
        Kannada = 25,
        Malayalam = 26,
        Sinhala = 27,
        Thai = 28,
        Lao = 29,
        Tibetan = 30,
        Myanmar = 31,
        /// <summary>
        /// Extension A starts at U+3400, below the main CJK Unified Ideographs block at U+4E00, so
        /// it takes the smaller value.
        /// </summary>
        Georgian = 32,
        HangulJamo = 33,
        Ethiopic = 34,
        EthiopicSupplement = 35,
        Cherokee = 36,
        UnifiedCanadianAboriginalSyllabics = 37,
        Ogham = 38,
        Runic = 39,
        Tagalog = 40,
        Hanunoo = 41,
        /// <summary>
        /// The three surrogate blocks hold UTF-16 code units that are only halves of a pair
        /// encoding a character above U+FFFF, so a single char in them is not a whole character.
        /// High surrogates, including the private-use ones, come first in a pair and low surrogates
        /// second.
        /// </summary>
        Buhid = 42,
        Tagbanwa = 43,
        Khmer = 44,
        Mongolian = 45,
        Limbu = 46,
        TaiLe = 47,
        NewTaiLue = 48,
        KhmerSymbols = 49,
        Buginese = 50,
        Balinese = 51,
        PhoneticExtensions = 52,
        PhoneticExtensionsSupplement = 53,
        CombiningDiacriticalMarksSupplement = 54,
        LatinExtendedAdditional = 55,
        /// <summary>
        /// Specials covers U+FFF0 to U+FFFF, which includes the replacement character U+FFFD. It
        /// ends the plane, so it has the highest value.
        /// </summary>
        GreekExtended = 56,
        GeneralPunctuation = 57,
        SuperscriptsAndSubscripts = 58,
        CurrencySymbols = 59,
        CombiningDiacriticalMarksForSymbols = 60,
        LetterlikeSymbols = 61,
        NumberForms = 62,
        Arrows = 63,
        MathematicalOperators = 64,
        MiscellaneousTechnical = 65,
        ControlPictures = 66,
        OpticalCharacterRecognition = 67,
        EnclosedAlphanumerics = 68,
        BoxDrawing = 69,
        BlockElements = 70,
        GeometricShapes = 71,
        MiscellaneousSymbols = 72,
        Dingbats = 73,
        MiscellaneousMathematicalSymbolsA = 74,
        SupplementalArrowsA = 75,
        BraillePatterns = 76,
        SupplementalArrowsB = 77,
        MiscellaneousMathematicalSymbolsB = 78,
        SupplementalMathematicalOperators = 79,
        MiscellaneousSymbolsAndArrows = 80,
        Glagolitic = 81,
        LatinExtendedC = 82,
        Coptic = 83,
        GeorgianSupplement = 84,
        Tifinagh = 85,
        EthiopicExtended = 86,
        SupplementalPunctuation = 87,
        CJKRadicalsSupplement = 88,
        KangxiRadicals = 89,
        IdeographicDescriptionCharacters = 90,
        CJKSymbolsAndPunctuation = 91,
        Hiragana = 92,
        Katakana = 93,
        Bopomofo = 94,
        HangulCompatibilityJamo = 95,
        Kanbun = 96,
        BopomofoExtended = 97,
        CJKStrokes = 98,
        KatakanaPhoneticExtensions = 99,
        EnclosedCJKLettersAndMonths = 100,
        CJKCompatibility = 101,
        CJKUnifiedIdeographsExtensionA = 102,
        YijingHexagramSymbols = 103,
        CJKUnifiedIdeographs = 104,
        YiSyllables = 105,
        YiRadicals = 106,
        ModifierToneLetters = 107,
        LatinExtendedD = 108,
        SylotiNagri = 109,
        Phagspa = 110,
        HangulSyllables = 111,
        HighSurrogates = 112,
        HighPrivateUseSurrogates = 113,
        LowSurrogates = 114,
        PrivateUseArea = 115,
        CJKCompatibilityIdeographs = 116,
        AlphabeticPresentationForms = 117,
        ArabicPresentationFormsA = 118,
        VariationSelectors = 119,
        VerticalForms = 120,
        CombiningHalfMarks = 121,
        CJKCompatibilityForms = 122,
        SmallFormVariants = 123,
        ArabicPresentationFormsB = 124,
        HalfwidthAndFullwidthForms = 125,
        Specials = 126
    }
}
