using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// The run properties (w:rPr children) the filter knows, how the formatting it shows is
    /// written on the content formatting tags, and why text can be left out of translation.
    /// </summary>
    internal static class WordFormattingConstants
    {
        /// <summary>
        /// Run properties kept with the text they format: their markup is written back as read.
        /// </summary>
        public static readonly string[] KnownEntities =
        {
            "w:rStyle", "w:rFonts", "w:b", "w:bCs", "w:i", "w:iCs", "w:caps", "w:smallCaps", "w:strike", "w:dstrike",
            "w:outline", "w:shadow", "w:emboss", "w:imprint", "w:noProof", "w:snapToGrid", "w:vanish", "w:webHidden",
            "w:color", "w:spacing", "w:w", "w:kern", "w:position", "w:sz", "w:szCs", "w:highlight", "w:u", "w:effect",
            "w:bdr", "w:shd", "w:fitText", "w:vertAlign", "w:rtl", "w:cs", "w:em", "w:lang", "w:eastAsianLayout",
            "w:specVanish", "w:oMath", "w14:glow", "w14:shadow", "w14:reflection", "w14:textOutline", "w14:textFill",
            "w14:scene3d", "w14:props3d", "w14:ligatures", "w14:numForm", "w14:numSpacing", "w14:stylisticSets",
            "w14:cntxtAlts"
        };

        /// <summary>
        /// Run properties that hide text.
        /// </summary>
        public static readonly string[] HiddenFormattingEntities = { "w:vanish", "w:specVanish", "w:webHidden" };

        /// <summary>
        /// Run properties not kept with the text: revision records of the properties themselves.
        /// </summary>
        public static readonly string[] IgnoredFormattingEntities = { "w:rPrChange" };

        /// <summary>
        /// Character spacing, scaling, kerning and text effects, left out when the settings skip
        /// advanced font formatting.
        /// </summary>
        public static readonly string[] AdvancedFontEntities =
        {
            "w:spacing", "w:w", "w:kern", "w:position", "w:fitText", "w:effect", "w14:glow", "w14:shadow",
            "w14:reflection", "w14:textOutline", "w14:textFill", "w14:scene3d", "w14:props3d", "w14:ligatures",
            "w14:numForm", "w14:numSpacing", "w14:stylisticSets", "w14:cntxtAlts"
        };

        /// <summary>
        /// Run properties kept on a content formatting tag that are not formatting the editor can
        /// show; such a tag is marked as not formatting.
        /// </summary>
        public static readonly string[] NotFormattingAttributeEntities = { "w:lang", "w:noProof", "w:snapToGrid", "w:webHidden", "w:oMath" };

        /// <summary>
        /// Character styles the filter does not apply to a paragraph's runs.
        /// </summary>
        public static readonly string[] NotSupportedStyles = { "tw4winMark" };

        /// <summary>
        /// The formatting shown on a content formatting tag and the attribute that carries it; the
        /// value goes into the placeholder.
        /// </summary>
        public static readonly Dictionary<string, string> AcceptedFormattingTypes = new Dictionary<string, string>
        {
            { Bold.Name, " bold={0}" },
            { Italic.Name, " italic={0}" },
            { Underline.Name, " underline={0}" },
            { Strikethrough.Name, " strikethrough={0}" },
            { TextPosition.Name, " textPosition={0}" },
            { BackgroundColor.Name, " highlight={0}" },
            { TextColor.Name, " color={0}" },
            { FontName.Name, " font={0}" },
            { FontSize.Name, " size={0}" },
            { "smallCaps", " smallCaps={0}" },
            { "caps", " caps={0}" },
            { "emboss", " emboss={0}" },
            { "imprint", " imprint={0}" },
            { "outline", " outline={0}" },
            { "shadow", " shadow={0}" },
            { "hidden", " hidden={0}" },
            { "border", " border={0}" }
        };

        /// <summary>
        /// The RGB colour of each highlight colour name.
        /// </summary>
        public static readonly Dictionary<string, string> HighlightColorTable = new Dictionary<string, string>
        {
            { "black", "000000" }, { "blue", "0000FF" }, { "cyan", "00FFFF" }, { "green", "00FF00" },
            { "magenta", "FF00FF" }, { "red", "FF0000" }, { "yellow", "FFFF00" }, { "white", "FFFFFF" },
            { "darkBlue", "000080" }, { "darkCyan", "008080" }, { "darkGreen", "008000" }, { "darkMagenta", "800080" },
            { "darkRed", "800000" }, { "darkYellow", "808000" }, { "darkGray", "808080" }, { "lightGray", "C0C0C0" }
        };

        /// <summary>
        /// Why the text of a run is kept as a placeholder instead of being translated.
        /// </summary>
        public static class ReasonToSkipText
        {
            public const string HiddenText = "hidden";
            public const string NonTranslatableStyle = "nts";
        }
    }
}
