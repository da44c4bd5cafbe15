/*
 * Names of formatting quick tags: bold, italic, single and double underline, strike, subscript and
 * superscript, small caps, their negations, and three quote styles.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Constants
{
    internal static class QuickTagHelper
    {
        public const string Bold = "Bold";
        public const string Italic = "Italic";
        public const string Underline = "Underline";
        public const string DoubleUnderline = "DoubleUnderline";
        /// <summary>
        /// Strike and all seven No... tags carry a "Documents." prefix, but the other tags are bare
        /// names, so the string values, not the constant names, are what must match.
        /// </summary>
        public const string Strike = "Documents.Strike";
        public const string Subscript = "Subscript";
        public const string Superscript = "Superscript";
        public const string SmallCaps = "SmallCaps";
        public const string NoBold = "Documents.NoBold";
        public const string NoItalic = "Documents.NoItalic";
        public const string NoUnderlining = "Documents.NoUnderlining";
        public const string NoStrike = "Documents.NoStrike";
        public const string NoSubscript = "Documents.NoSubscript";
        public const string NoSuperscript = "Documents.NoSuperscript";
        public const string NoSmallCaps = "Documents.NoSmallCaps";
        public const string GermanQuotes = "GermanQuotes";
        public const string EnglishStraightQuotes = "EnglishStraightQuotes";
        public const string FrenchQuotes = "FrenchQuotes";
    }
}
