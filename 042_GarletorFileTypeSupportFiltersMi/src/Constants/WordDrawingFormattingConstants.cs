/*
 * Gathers the DrawingML run attribute and element names that drawing text formatting is checked
 * against, groups them into arrays by role, and maps some of them to framework formatting names
 * and tag strings. Run attributes are split into displayable and non-displayable sets, and joining
 * the two gives the supported set. Element names are split the same way and, with the outline
 * element appended, form KnownEntities. Three dictionaries translate names: six run attributes to
 * framework Name values, some elements to text fragments, and effect elements to tag words.
 * Several arrays are built with Concat from arrays declared earlier, during type initialization,
 * so declaration order matters.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// All members are static and shared by every caller, and readonly fixes only each array
    /// reference, not its elements, so callers must treat the arrays as read-only.
    /// </summary>
    internal static class WordDrawingFormattingConstants
    {
        /// <summary>
        /// Private, and reached only through NonDisplayableDrawingRunPropertiesAttributes, so bmk
        /// counts as a supported run attribute that is never displayed.
        /// </summary>
        private const string BookmarkLinkTargetAttribute = "bmk";
        public const string DrawingContentFormattingMetaKey = @"DrawingContentFormatting";
        public const string RunLanguageMetaKey = @"RprLanguage";
        public const string SymbolTypefaceMetaKey = @"SymbolTypeface";

        /// <summary>
        /// Plain-word values for the two strikethrough kinds, separate from the strike run
        /// attribute name that DrarovexFormattingNames maps to the framework Strikethrough name.
        /// </summary>
        public const string SingleStrikethroughMetaValue = @"single";
        public const string DoubleStrikethroughMetaValue = @"double";

        //Formatting entities names
        public const string GlowName = @"glow";
        /// <summary>
        /// GlowName and ReflectionName are bare element names with no a: prefix, unlike
        /// GlowEntityName and ReflectionEntityName below. AcceptedFormattingTypes is keyed by these
        /// bare forms, so a lookup there with a prefixed name finds nothing.
        /// </summary>
        public const string ReflectionName = @"reflection";
        /// <summary>
        /// The three font names are gathered in SupportedFontEntities and also appear in
        /// DisplayableFormattingEntities, which makes them part of KnownEntities.
        /// </summary>
        public const string LatinFontEntityName = "a:latin";
        public const string ComplexScriptFontEntityName = "a:cs";
        public const string EastAsianFontEntityName = "a:ea";
        public const string SolidFillEntityName = "a:solidFill";
        /// <summary>
        /// This is the one AcceptedFormattingTypes key whose value is a format string:
        /// string.Format with " outlineType={0}" and a dash value such as sysDash gives "
        /// outlineType=sysDash". Every value there starts with a space, so fragments appended one
        /// after another stay separated.
        /// </summary>
        public const string PresetDashEntityName = "a:prstDash";
        /// <summary>
        /// Highlight and right-to-left are private and appear only in
        /// DisplayableFormattingEntities, and through it in KnownEntities.
        /// </summary>
        private const string HighlightEntityName = "a:highlight";
        private const string RightToLeftEntityName = "a:rtl";
        public const string SymbolFontEntityName = "a:sym";
        /// <summary>
        /// The three color names are collected only in SupportedColorEntities, and none of them is
        /// in either formatting entity list or in KnownEntities.
        /// </summary>
        public const string RgbColorModelHexEntityName = "a:srgbClr";
        public const string SystemColorEntityName = "a:sysClr";
        public const string SchemeColorEntityName = "a:schemeClr";

        /// <summary>
        /// Fills are split: no, solid, gradient, pattern and blip fill are both text fills and
        /// displayable, while group fill is listed only as non-displayable.
        /// </summary>
        public const string BlipFillEntityName = "a:blipFill";
        public const string EffectDagEntityName = "a:effectDag";
        public const string EffectListEntityName = "a:effectLst";
        public const string ExtensionListEntityName = "a:extLst";
        public const string GradientFillEntityName = "a:gradFill";
        public const string GroupFillEntityName = "a:grpFill";
        public const string HyperlinkOnClickEntityName = "a:hlinkClick";
        public const string HyperlinkOnMouseOverEntityName = "a:hlinkMouseOver";
        public const string NoFillEntityName = "a:noFill";
        public const string PatternFillEntityName = "a:pattFill";
        /// <summary>
        /// All four underline element names are non-displayable, even though the u run attribute is
        /// displayable and maps to the framework Underline name.
        /// </summary>
        public const string UnderlineEntityName = "a:uLn";
        public const string UnderlineFillEntityName = "a:uFill";
        public const string UnderlineFillTextEntityName = "a:uFillTx";
        public const string UnderlineFollowsTextEntityName = "uLnTx";

        /// <summary>
        /// Of this group, only OutlineEntityName joins KnownEntities, where it is appended after
        /// both entity lists. The shadow, reflection and glow names are keys of
        /// EffectListFormattingTagsMapping instead.
        /// </summary>
        public const string OutlineEntityName = "a:ln";
        public const string OuterShadowEntityName = "a:outerShdw";
        public const string InnerShadowEntityName = "a:innerShdw";
        public const string ReflectionEntityName = "a:reflection";
        public const string GlowEntityName = "a:glow";
        public const string AlphaEntityName = "a:alpha";
        /// <summary>
        /// Run attributes that become visible formatting; of these only cap has no entry in
        /// DrarovexFormattingNames.
        /// </summary>
        private readonly static string[] DisplayableDrawingRunPropertiesAttributes = new[] {
                                                                                          @"b",
                                                                                          @"i",
                                                                                          @"baseline",
                                                                                          @"strike",
                                                                                          @"sz",
														                                  @"u", 
                                                                                          @"cap"
                                                                                      };
        /// <summary>
        /// kern and spc are kept in their own public array and are also joined onto the
        /// non-displayable run attributes, so they count as supported but not displayed.
        /// </summary>
        public readonly static string[] AdvancedFormattingAttributes = new[] { "kern", "spc" };
        /// <summary>
        /// Holds eight names: the six here, then kern and spc. Static initializers run in textual
        /// order, so AdvancedFormattingAttributes must stay declared above this field. If it came
        /// later, it would still be null here, and Concat would throw when the type first
        /// initializes.
        /// </summary>
        public readonly static string[] NonDisplayableDrawingRunPropertiesAttributes = new[]
            {
                BookmarkLinkTargetAttribute,
                @"dirty",
                @"kumimoji", 
                @"normalizeH",
                @"smtClean",
                @"smtId"
            }.Concat(AdvancedFormattingAttributes).ToArray();
        /// <summary>
        /// Holds fifteen names: the seven displayable attributes first, then the eight
        /// non-displayable ones. Both source arrays must be declared above it, for the same
        /// ordering reason.
        /// </summary>
        public readonly static string[] SupportedDrawingRunPropertiesAttributes =
            DisplayableDrawingRunPropertiesAttributes.Concat(NonDisplayableDrawingRunPropertiesAttributes).ToArray();

        public static readonly string[] SupportedColorEntities = new[]
            {
                RgbColorModelHexEntityName,
                SystemColorEntityName,
                SchemeColorEntityName
            };

        public static readonly string[] SupportedFontEntities = new[]
            {
                LatinFontEntityName,
                ComplexScriptFontEntityName,
                EastAsianFontEntityName
            };

        /// <summary>
        /// Every entry is also displayable, and all but solid fill are keys of
        /// AcceptedFormattingTypes whose value is textFill=True.
        /// </summary>
        public static readonly string[] SupportedTextFillEntities = new[]
            {
                NoFillEntityName,
                SolidFillEntityName,
                GradientFillEntityName,
                PatternFillEntityName,
                BlipFillEntityName
            };

        /// <summary>
        /// Holds twelve names, which KnownEntities places first, followed by the nine
        /// non-displayable names and a:ln, for 22 entries in all. EffectListEntityName is here, but
        /// the shadow, glow and reflection elements are not.
        /// </summary>
        public static readonly string[] DisplayableFormattingEntities = new[]
                                                                            {
                                                                                ComplexScriptFontEntityName,
                                                                                EastAsianFontEntityName,
                                                                                HighlightEntityName,
                                                                                LatinFontEntityName,
                                                                                RightToLeftEntityName,
                                                                                SolidFillEntityName,
                                                                                SymbolFontEntityName,
                                                                                EffectListEntityName,
                                                                                NoFillEntityName,
                                                                                PatternFillEntityName,
                                                                                BlipFillEntityName,
                                                                                GradientFillEntityName
                                                                            };

        /// <summary>
        /// Holds nine names, none of which has an entry in DrarovexFormattingNames,
        /// AcceptedFormattingTypes or EffectListFormattingTagsMapping.
        /// </summary>
        public static readonly string[] NonDisplayableFormattingEntities = new[]
                                                                                 {
                                                                                     EffectDagEntityName,
                                                                                     ExtensionListEntityName,
                                                                                     GroupFillEntityName,
                                                                                     HyperlinkOnClickEntityName,
                                                                                     HyperlinkOnMouseOverEntityName,
                                                                                     UnderlineEntityName,
                                                                                     UnderlineFillEntityName,
                                                                                     UnderlineFillTextEntityName,
                                                                                     UnderlineFollowsTextEntityName
                                                                                 };

        /// <summary>
        /// All properties that we support and must prevent deletion for them - what means their formatting
        /// </summary>
        public static readonly string[] KnownEntities = DisplayableFormattingEntities.Concat(NonDisplayableFormattingEntities).Concat(new[]
            {
                OutlineEntityName
            }).ToArray();

        /// <summary>
        /// Key - OpenXml name, Value  - Drarovex name
        /// </summary>
        public static readonly Dictionary<string, string> DrarovexFormattingNames = new Dictionary<string, string>
                                                                                      {
                                                                                          {
                                                                                              "b",Garletor.FileTypeSupport.Framework.Formatting.Bold.Name},
                                                                                          {
                                                                                              "i",Garletor.FileTypeSupport.Framework.Formatting.Italic.Name},
                                                                                          {
                                                                                              "u",Garletor.FileTypeSupport.Framework.Formatting.Underline.Name},
                                                                                          {
                                                                                              "strike", Garletor.FileTypeSupport.Framework.Formatting.Strikethrough.Name},
                                                                                          {
                                                                                              "sz", Garletor.FileTypeSupport.Framework.Formatting.FontSize.Name},
                                                                                          {
                                                                                              "baseline", Garletor.FileTypeSupport.Framework.Formatting.TextPosition.Name
                                                                                          },
                                                                                      };
        /// <summary>
        /// Key - OpenXml name, Value - translated Drarovex string
        /// </summary>
        public static readonly Dictionary<string, string> AcceptedFormattingTypes = new Dictionary<string, string>()
            {
                {PresetDashEntityName, " outlineType={0}"},
                {GlowName," glow=True"},
                {ReflectionName, " reflection=True"},
                {NoFillEntityName, " textFill=True"},
                {GradientFillEntityName, " textFill=True"},
                {BlipFillEntityName, " textFill=True"},
                {PatternFillEntityName, " textFill=True"},
                
            };

        /// <summary>
        /// Inner and outer shadow both map to shadow, so this mapping cannot be reversed to a
        /// single element name. The keys are the a: prefixed effect element names, not the bare
        /// forms used by AcceptedFormattingTypes.
        /// </summary>
        public static readonly IDictionary<string, string> EffectListFormattingTagsMapping = new Dictionary<string, string>
                                                                                                 {
                                                                                                     {InnerShadowEntityName, "shadow"},
                                                                                                     {OuterShadowEntityName, "shadow"},
                                                                                                     {GlowEntityName, "glow"},
                                                                                                     {ReflectionEntityName, "reflection"}
                                                                                                 };
    }
}
