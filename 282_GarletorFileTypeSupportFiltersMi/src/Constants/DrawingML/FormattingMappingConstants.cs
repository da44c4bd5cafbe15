/*
 * Maps run formatting between WordprocessingML and DrawingML text. It holds size, spacing and
 * kerning factors, default baseline values and lookup tables for effects, underline, bold and
 * italic, strikethrough, capitalization, font faces, theme colors and text fills. Each reverse
 * table is built from its forward table by ReverseMapping during static initialization. The
 * reverse tables must therefore stay below their sources, since static fields initialize in
 * textual order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.DrawingML
{
    internal static class FormattingMappingConstants
    {
        /// <summary>
        /// Each pair of ratios is reciprocal: 0.02 and 50 for size and kerning, 0.2 and 5 for
        /// spacing. For example, 1200 * 0.02 = 24 and 24 * 50 = 1200.
        /// </summary>
        public const double RegularToDrawingFontSizeRatio = 0.02;
        public const double RegularToDrawingFontSpacingRatio = 0.2;
        public const double RegularToDrawingFontKerningRatio = 0.02;
        public const double DrawingToRegularFontSizeRatio = 50D;
        public const double DrawingToRegularFontSpacingRatio = 5D;
        public const double DrawingToRegularFontKerningRatio = 50D;
        /// <summary>
        /// DrawingML percentages are in thousandths of a percent, so 100 * 1000 = 100000 stands for
        /// 100%.
        /// </summary>
        public const int    MaxAlphaValue = 100 * 1000;

        /// <summary>
        /// Baseline offsets in thousandths of a percent: 30000 raises by 30%, -25000 lowers by 25%,
        /// 0 leaves text in place.
        /// </summary>
        private const string DefaultSuperscriptBaselineValue = "30000";
        private const string DefaultSubscriptBaselineValue = "-25000";
        private const string DefaultNormalBaselineValue = "0";

        /// <summary>
        /// Keys are vertical alignment values; a value not listed here has no baseline entry.
        /// </summary>
        public static readonly IDictionary<string, string> VertAlignToBaselineMap = new Dictionary<string, string>
        {
            { "superscript", DefaultSuperscriptBaselineValue},
            { "subscript", DefaultSubscriptBaselineValue},
            { "normal", DefaultNormalBaselineValue}
        };

        public static readonly IDictionary<string, string> WordToDrawingEffectsListMap = new Dictionary<string, string>
        {
            { "w14:shadow", "a:innerShdw"},
            { "w14:reflection", "a:reflection"},
            { "w14:glow", "a:glow"}
        };

        /// <summary>
        /// Reverses the three Word-to-drawing pairs, then adds a:outerShdw. The result has four
        /// keys, and both a:innerShdw and a:outerShdw map to w14:shadow. ToDictionary throws during
        /// type initialization if an added key is already in the reversed map.
        /// </summary>
        public static readonly IDictionary<string, string> DrawingToWordEffectsListMap
            = ReverseMapping(WordToDrawingEffectsListMap)
                .Concat(new Dictionary<string, string>
                            {
                                { "a:outerShdw", "w14:shadow" }
                            })
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

        /// <summary>
        /// Only the underline names that differ are listed; a name missing here has no entry in
        /// either direction.
        /// </summary>
        public static readonly IDictionary<string, string> DrawingToWordDifferingUnderlineTypeMap = new Dictionary<string, string>
        {
            { "sng", "single" },
            { "dbl", "double" },
            { "heavy", "thick" },
            { "dashHeavy", "dashedHeavy" },
            { "dotDashHeavy", "dashDotHeavy" },
            { "dotDotDashHeavy", "dashDotDotHeavy"},
            { "wavy", "wave" },
            { "wavyDbl", "wavyDouble" }
        };

        public static readonly IDictionary<string, string> WordToDrawingDifferingUnderlineTypeMap
            = ReverseMapping(DrawingToWordDifferingUnderlineTypeMap);

        /// <summary>
        /// Bold and italic element names mapped to single-letter names.
        /// </summary>
        public static readonly IDictionary<string, string> WordToDrawingFormattingMetadataMap = new Dictionary<string, string>
        {
            { "w:b", "b" },
            { "w:i", "i" }
        };

        public static readonly IDictionary<string, string> DrawingToWordFormattingMetadataMap
            = ReverseMapping(WordToDrawingFormattingMetadataMap);

        public static readonly IDictionary<string, string> WordToDrawingStrikethroughMap = new Dictionary<string, string>
        {
            { "w:strike", "sngStrike" },
            { "w:dstrike", "dblStrike" }
        };

        public static readonly IDictionary<string, string> DrawingToWordStrikethroughMap
            = ReverseMapping(WordToDrawingStrikethroughMap);

        public static readonly IDictionary<string, string> WordToDrawingCapitalizationMap = new Dictionary<string, string>
        {
            { "w:smallCaps", "small" },
            { "w:caps", "all" }
        };

        public static readonly IDictionary<string, string> DrawingToWordCapitalizationMap
            = ReverseMapping(WordToDrawingCapitalizationMap);

        /// <summary>
        /// Word font slot attributes mapped to DrawingML font elements: ascii to latin, eastAsia to
        /// ea, cs to cs.
        /// </summary>
        public static readonly IDictionary<string, string> WordToDrawingFontFaceMap = new Dictionary<string, string>
        {
            { "w:ascii", "a:latin" },
            { "w:eastAsia", "a:ea" },
            { "w:cs", "a:cs" }
        };

        public static readonly IDictionary<string, string> DrawingToWordFontFaceMap
            = ReverseMapping(WordToDrawingFontFaceMap);

        /// <summary>
        /// Each value is distinct, which the reverse table needs; accent1 to accent6 keep the same
        /// name on both sides.
        /// </summary>
        public static readonly IDictionary<string, string> WordToDrawingThemeColorMap = new Dictionary<string, string>
        {
            { "background1", "bg1" },
            { "background2", "bg2" },
            { "dark1", "dk1" },
            { "dark2", "dk2" },
            { "text1", "tx1" },
            { "text2", "tx2" },
            { "light1", "lt1" },
            { "light2", "lt2" },
            { "hyperlink", "hlink" },
            { "followedHyperlink", "folHlink" },
            { "accent1", "accent1" },
            { "accent2", "accent2" },
            { "accent3", "accent3" },
            { "accent4", "accent4" },
            { "accent5", "accent5" },
            { "accent6", "accent6" }
        };

        public static readonly IDictionary<string, string> DrawingToWordThemeColorMap
            = ReverseMapping(WordToDrawingThemeColorMap);

        /// <summary>
        /// Text fill elements that can be converted to Word formatting; any other fill is not in
        /// this list.
        /// </summary>
        public static readonly IEnumerable<string> DrawingToWordMappableTextFillEffects = new List<string>
        {
            "a:solidFill", "a:gradFill", "a:noFill"
        };

        /// <summary>
        /// Swaps the key and value of every pair. Because the input type is KeyValuePair&lt;TValue,
        /// TKey&gt;, the type arguments come out in swapped order. ToDictionary throws if two
        /// entries share a value, so every forward map needs distinct values. A null source would
        /// also throw, which is why each source field must be initialized first.
        /// </summary>
        private static IDictionary<TKey, TValue> ReverseMapping<TKey, TValue>(IEnumerable<KeyValuePair<TValue, TKey>> originalMapping)
        {
            return originalMapping.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }
    }
}
