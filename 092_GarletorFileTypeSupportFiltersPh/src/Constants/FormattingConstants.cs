/*
 * Holds shared string keys and templates for text formatting. They include a content-formatting
 * tag template, formatting property names and line-break strings. There is also an underline style
 * enum, a map from framework formatting names to attribute fragments, and a list of quick-tag
 * names.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Constants
{
    internal static class FormattingConstants
    {
        /// <summary>
        /// The {0} slot is a composite-format placeholder; formatting it with 3 gives &lt;cf3&gt;.
        /// </summary>
        public const string ContentFormattingStart = "<cf{0}>";
        public const string ContentFormattingEnd = "</cf>";
        public const string ContentFormattingTag = "cf";

        public const string FontIndex = "FontIndex";
        public const string FauxBold = "FauxBold";
        public const string FauxItalic = "FauxItalic";
        public const string UnderLine = "Underline";
        public const string StrikeThrough = "StrikeThrough";
        public const string Fontsize = "Fontsize";
        public const string FontBaseline = "FontBaseline";
        public const string AutoLeading = "AutoLeading";
        public const string Leading = "Leading";
        public const string Kerning = "Kerning";
        public const string Tracking = "Tracking";
        public const string HindiNumbers = "HindiNumbers";
        public const string BaselineShift = "BaselineShift";
        /// <summary>
        /// The value is the short text It, not the word Italic, so comparisons must use that exact
        /// string.
        /// </summary>
        public const string ItalicType = "It";
        public const string FontCaps = "FontCaps";
        public const string PortionIndex = "PortionIndex";
        /// <summary>
        /// Lf and Cr are static readonly rather than const, so their values are read at run time
        /// instead of being copied into callers at compile time.
        /// </summary>
        public static readonly string Lf = "\n";
        public static readonly string Cr = "\r";

        /// <summary>
        /// Members are lowercase because their ToString names are the text used, and double needs @
        /// because it is a C# keyword. Values run from 0 in declaration order, so none is 4.
        /// </summary>
        public enum UnderlineStyle
        {
            single = 0,
            @double,
            singleAccounting,
            doubleAccounting,
            none
        }

        /// <summary>
        /// Each value is a composite-format fragment with a leading space, so fragments can be
        /// appended one after another. For example, the FontSize entry formatted with 12 gives
        /// size="12" after a space. The TextPosition entry puts {0} in the attribute name, so the
        /// argument becomes the name and the value is always True. FontCaps is keyed by a literal
        /// string.
        /// </summary>
        public static readonly Dictionary<string, string> TagContentNameFormats = new Dictionary<string, string>
        {
            {Bold.Name, " bold=\"{0}\""},
            {Italic.Name, " italic=\"{0}\""},
            {Underline.Name, " underline=\"{0}\""},
            {Strikethrough.Name, " strikethrough=\"{0}\""},
            {FontSize.Name, " size=\"{0}\""},
            {TextPosition.Name, " {0}=\"True\""},
            {TextColor.Name, " color=\"{0}\""},
            {FontName.Name, " font=\"{0}\""},
            {"FontCaps", " fontCaps=\"{0}\""}
        };

        /// <summary>
        /// Superscript and Subscript come from the TextPosition.SuperSub enum names via ToString,
        /// so renaming those enum members changes these entries. List lookups are case-sensitive.
        /// </summary>
        public static readonly List<string> QuickTagsName = new List<string>
        {
            Bold.Name,
            "Documents.NoBold",
            Italic.Name,
            "Documents.NoItalic",
            FontSize.Name,
            TextPosition.SuperSub.Superscript.ToString(),
            "Documents.NoSuperscript",
            TextPosition.SuperSub.Subscript.ToString(),
            "Documents.NoSubscript",
            "Documents.Strike",
            "Underline"
        };
    }
}
