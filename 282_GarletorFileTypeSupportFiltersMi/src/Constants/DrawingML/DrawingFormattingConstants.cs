/*
 * Gathers the names and lookup tables for reading DrawingML text run properties: attribute names
 * of the run properties element, prefixed child entity names, scheme color short names and the
 * meta keys kept in context data. Plain arrays sort attributes and child entities into
 * displayable, non-displayable, supported and known sets, and several of them are built by
 * concatenating arrays declared earlier, once, when the type initialises. Dictionaries then map
 * names either to framework formatting names or to ready-made " name=value" display fragments.
 * Some values chain across tables: an effect entity maps to a short effect name, which in turn
 * keys a display fragment.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML
{
    using System.Collections.Generic;
    using System.Linq;
    using Formatting = Garletor.FileTypeSupport.Framework.Formatting;

    /// <summary>
    /// This class collects constants used to detect the presence and value of a run properties.
    /// </summary>
    /// <remarks>
    /// The run properties described in this class are common attributes of the runs of 
    /// the first paragraph. It is not all of the run properties, only those are featured 
    /// that are used as metadata information for content extraction.
    /// </remarks>
    internal static class DrawingFormattingConstants
    {
        #region Run attributes

        /// <summary>
        /// Bold flag of a DrawingML run properties element; it maps to the framework Bold
        /// formatting in DrarovexFormattingNames below.
        /// </summary>
        public const string BoldAttribute = "b";

        /// <summary>
        /// Italic flag; DrarovexFormattingNames pairs it with the framework Italic name, just as it
        /// does b with Bold.
        /// </summary>
        public const string ItalicAttribute = "i";

        /// <summary>
        /// Vertical offset of the run's text; DrarovexFormattingNames maps it to the framework
        /// TextPosition name as a single attribute, not to separate superscript or subscript flags.
        /// </summary>
        public const string BaselineAttribute = "baseline";

        /// <summary>
        /// Strike attribute; it takes one of the three values below, and DrarovexFormattingNames
        /// maps the attribute itself to the framework Strikethrough name whatever value it holds.
        /// </summary>
        public const string StrikethroughAttribute = "strike";

        /// <summary>
        /// An explicit no-strike value: the attribute is present yet asks for no line, so the
        /// presence of strike alone does not mean struck text.
        /// </summary>
        public const string NoStrikethroughAttributeValue = "noStrike";

        /// <summary>
        /// sngStrike and dblStrike are the two values that draw a line; they differ from the plain
        /// words single and double kept further down as meta values.
        /// </summary>
        public const string SingleStrikethroughAttributeValue = "sngStrike";

        public const string DoubleStrikethroughAttributeValue = "dblStrike";

        /// <summary>
        /// Font size attribute; DrawingML gives it in hundredths of a point, so sz="1800" is 18 pt,
        /// and DrarovexFormattingNames maps it to the framework FontSize name.
        /// </summary>
        public const string FontSizeAttribute = "sz";

        // Currently u attribute means only simple underline formatting.
        //// Although this attribute is allowed to be non-empty: "Indicates whether and how this text run should 
        //// be underlined, if at all.", see ST_TextUnderlineType simple type (http://msdn.microsoft.com/en-us/library/documentformat.openxml.drawing.runproperties.underline.aspx).
        public const string UnderlineAttribute = "u";

        /// <summary>
        /// Bookmark link target; it sits in NonDisplayableDrawingRunPropertiesAttributes, not in
        /// the displayable set.
        /// </summary>
        public const string BookmarkLinkTargetAttribute = "bmk";

        /// <summary>
        /// Capitalization attribute taking one of the three values below; it is displayable but,
        /// unlike b, i, u, strike, sz and baseline, has no entry in DrarovexFormattingNames.
        /// </summary>
        public const string CapitalizationAttribute = "cap";

        public const string SmallCapitalizationAttributeValue = "small";

        public const string AllCapitalizationAttributeValue = "all";

        /// <summary>
        /// none is an explicit no-capitalization value, so the cap attribute being present does not
        /// by itself mean capitalised text.
        /// </summary>
        public const string NoCapitalizationAttributeValue = "none";

        /// <summary>
        /// dirty, kumimoji, normalizeH, smtClean and smtId all belong to the non-displayable
        /// attribute list.
        /// </summary>
        public const string DirtyAttribute = "dirty";

        /// <summary>
        /// kern and spc make up AdvancedFormattingAttributes, which is appended to the
        /// non-displayable list.
        /// </summary>
        public const string KerningAttribute = "kern";

        public const string KumimojiAttribute = "kumimoji";

        public const string NormalizeHeightsAttribute = "normalizeH";

        public const string SmartTagCleanAttribute = "smtClean";

        public const string SmartTagIdAttribute = "smtId";

        public const string SpacingAttribute = "spc";

        /// <summary>
        /// rtl, lang, altLang, err and noProof are declared here but belong to none of the
        /// attribute arrays, so SupportedDrawingRunPropertiesAttributes leaves them out.
        /// </summary>
        public const string RightToLeftAttribute = "rtl";

        public const string LanguageAttribute = "lang";

        public const string AlternativeLanguageAttribute = "altLang";

        public const string SpellingErrorAttribute = "err";

        public const string NoProofingAttribute = "noProof";

        /// <summary>
        /// typeface, lastClr and val are attributes of child elements rather than of the run
        /// properties element: typeface sits on font entities such as a:latin, lastClr on a:sysClr
        /// and val on the color entities.
        /// </summary>
        public const string TypeFaceAttribute = "typeface";

        public const string LastColorAttribute = "lastClr";

        public const string ValueAttribute = "val";

        /// <summary>
        /// Attributes whose values change how the run looks; six of these seven have an entry in
        /// DrarovexFormattingNames, cap being the one without.
        /// </summary>
        public static readonly string[] DisplayableDrawingRunPropertiesAttributes = new[]
                                                                                    {
                                                                                        BoldAttribute,                                                    
                                                                                        ItalicAttribute,  
                                                                                        BaselineAttribute,
                                                                                        StrikethroughAttribute,
                                                                                        FontSizeAttribute,
                                                                                        UnderlineAttribute,
                                                                                        CapitalizationAttribute,                                                    
                                                                                    };

        /// <summary>
        /// Must stay declared above NonDisplayableDrawingRunPropertiesAttributes: static readonly
        /// fields initialise in textual order, so if moved below, Concat would receive null and
        /// initialising the type would throw.
        /// </summary>
        public static readonly string[] AdvancedFormattingAttributes = new[]
                                                                       {
                                                                           KerningAttribute,
                                                                           SpacingAttribute
                                                                       };

        /// <summary>
        /// Built once at type initialisation by appending kern and spc to the six listed names,
        /// giving eight names; ToArray makes a separate array, so it does not follow later changes
        /// to the elements of AdvancedFormattingAttributes.
        /// </summary>
        public static readonly string[] NonDisplayableDrawingRunPropertiesAttributes = 
                                                                                  (new[]
                                                                                   {
                                                                                       BookmarkLinkTargetAttribute, 
                                                                                       DirtyAttribute,
                                                                                       KumimojiAttribute,
                                                                                       NormalizeHeightsAttribute,
                                                                                       SmartTagCleanAttribute,
                                                                                       SmartTagIdAttribute,                                         
                                                                                   }.Concat(AdvancedFormattingAttributes)).ToArray();

        #endregion

        #region Run context datas

        // Meta keys for contextdata

        public const string DrawingContentFormattingMetaKey = "DrawingContentFormatting";

        /// <summary>
        /// Meta keys for the run's language and symbol typeface; together with
        /// DrawingContentFormattingMetaKey they make up DrawingFormattingMetaKeys.
        /// </summary>
        public const string RunLanguageMetaKey = "RprLanguage";

        public const string SymbolTypefaceMetaKey = "SymbolTypeface";

        /// <summary>
        /// single and double are plain-word strike values for metadata, distinct from the sngStrike
        /// and dblStrike attribute values above.
        /// </summary>
        public const string SingleStrikethroughMetaValue = "single";

        public const string DoubleStrikethroughMetaValue = "double";

        /// <summary>
        /// Plain names without the "a:" prefix, used as keys in AcceptedFormattingTypes, unlike
        /// GlowEntityName and ReflectionEntityName.
        /// </summary>
        /// <summary>
        /// The meta keys the drawing run formatting keeps on a formatting tag pair.
        /// </summary>
        public static readonly string[] DrawingFormattingMetaKeys = { DrawingContentFormattingMetaKey, RunLanguageMetaKey, SymbolTypefaceMetaKey };

        /// <summary>
        /// The typefaces that stand for the theme's fonts rather than naming a font.
        /// </summary>
        public static readonly string[] ThemeStyleFonts = { "+mj-lt", "+mj-ea", "+mj-cs", "+mn-lt", "+mn-ea", "+mn-cs" };

        /// <summary>
        /// Unprefixed glow and reflection names; they are keys of AcceptedFormattingTypes and equal
        /// the values EffectListFormattingTagsMapping gives for a:glow and a:reflection, so the two
        /// lookups chain, e.g. a:glow to glow to " glow=True".
        /// </summary>
        public const string GlowName = "glow";

        public const string ReflectionName = "reflection";

        #endregion

        #region Entities

        /// <summary>
        /// Child entity names keep the a: prefix, so a bare local name such as latin equals none of
        /// the entries in the arrays and dictionaries below.
        /// </summary>
        public const string LatinFontEntityName = "a:latin";

        public const string ComplexScriptFontEntityName = "a:cs";

        public const string EastAsianFontEntityName = "a:ea";

        public const string SolidFillEntityName = "a:solidFill";

        public const string PresetDashEntityName = "a:prstDash";

        /// <summary>
        /// Private, yet both a:highlight and a:rtl still reach callers as entries of
        /// DisplayableFormattingEntities.
        /// </summary>
        private const string HighlightEntityName = "a:highlight";

        private const string RightToLeftEntityName = "a:rtl";

        /// <summary>
        /// a:sym is displayable but outside SupportedFontEntities, which holds only the Latin,
        /// complex script and East Asian font entities.
        /// </summary>
        public const string SymbolFontEntityName = "a:sym";

        /// <summary>
        /// The three color models gathered in SupportedColorEntities, in this order: hex RGB,
        /// system, scheme.
        /// </summary>
        public const string RgbColorModelHexEntityName = "a:srgbClr";

        public const string SystemColorEntityName = "a:sysClr";

        public const string SchemeColorEntityName = "a:schemeClr";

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
        /// The underline line, underline fill, underline fill-follows-text and
        /// underline-follows-text entities are all in NonDisplayableFormattingEntities.
        /// </summary>
        public const string UnderlineEntityName = "a:uLn";

        public const string UnderlineFillEntityName = "a:uFill";

        public const string UnderlineFillTextEntityName = "a:uFillTx";

        public const string UnderlineFollowsTextEntityName = "uLnTx";

        /// <summary>
        /// a:ln belongs to neither the displayable nor the non-displayable entity list;
        /// KnownEntities adds it on its own.
        /// </summary>
        public const string OutlineEntityName = "a:ln";

        /// <summary>
        /// Both shadow entities map to the one name shadow in EffectListFormattingTagsMapping.
        /// </summary>
        public const string OuterShadowEntityName = "a:outerShdw";

        public const string InnerShadowEntityName = "a:innerShdw";

        public const string ReflectionEntityName = "a:reflection";

        public const string GlowEntityName = "a:glow";

        /// <summary>
        /// a:alpha appears in none of the arrays or dictionaries of this class.
        /// </summary>
        public const string AlphaEntityName = "a:alpha";

        /// <summary>
        /// Relies on the displayable and non-displayable arrays above being initialised first; it
        /// yields 7 + 8 = 15 names, the displayable ones first.
        /// </summary>
        public static readonly string[] SupportedDrawingRunPropertiesAttributes = (DisplayableDrawingRunPropertiesAttributes.Concat(NonDisplayableDrawingRunPropertiesAttributes)).ToArray();

        public static readonly string[] SupportedColorEntities = new[]
                                                                 {
                                                                     RgbColorModelHexEntityName,
                                                                     SystemColorEntityName,
                                                                     SchemeColorEntityName,
                                                                 };

        public static readonly string[] SupportedFontEntities = new[]
                                                                {
                                                                    LatinFontEntityName,
                                                                    ComplexScriptFontEntityName,
                                                                    EastAsianFontEntityName
                                                                };

        /// <summary>
        /// Text fill choices; all five also appear in DisplayableFormattingEntities, and four of
        /// them, every one but a:solidFill, map to " textFill=True" in AcceptedFormattingTypes.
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
        /// Entities whose presence changes the visible run; a:effectLst is listed as a whole, while
        /// its effect children are named through EffectListFormattingTagsMapping.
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
                                                                            GradientFillEntityName,                                                        
                                                                        };

        /// <summary>
        /// Entities that carry no visible formatting, among them the hyperlink entities, the
        /// underline entities and a:grpFill.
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
                                                                               UnderlineFollowsTextEntityName,
                                                                           };

        /// <summary>
        /// Union of the displayable list, the non-displayable list and a:ln, built after both in
        /// textual order; Concat keeps repeats, so a name placed in both lists would appear twice.
        /// </summary>
        public static readonly string[] KnownEntities = (DisplayableFormattingEntities.Concat(NonDisplayableFormattingEntities).Concat(new[] { OutlineEntityName })).ToArray();

        /// <summary>
        /// Maps DrawingML attribute names to framework formatting names; no comparer is given, so
        /// keys match case-sensitively, and a repeated key would make the collection initializer
        /// throw while the type initialises.
        /// </summary>
        public static readonly Dictionary<string, string> DrarovexFormattingNames = new Dictionary<string, string>
                                                                                  {
                                                                                      { BoldAttribute, Formatting.Bold.Name },
                                                                                      { ItalicAttribute, Formatting.Italic.Name },
                                                                                      { UnderlineAttribute, Formatting.Underline.Name },
                                                                                      { StrikethroughAttribute, Formatting.Strikethrough.Name },
                                                                                      { FontSizeAttribute, Formatting.FontSize.Name },
                                                                                      { BaselineAttribute, Formatting.TextPosition.Name },
                                                                                  };

        /// <summary>
        /// Display fragments that each begin with a space so several can be appended in a row; only
        /// the a:prstDash entry has a {0} slot, e.g. string.Format with sysDash gives "
        /// outlineType=sysDash", while the others are fixed text. The four fill entities share one
        /// value, which is allowed since only keys must differ.
        /// </summary>
        public static readonly Dictionary<string, string> AcceptedFormattingTypes = new Dictionary<string, string>
                                                                                    {
                                                                                        { PresetDashEntityName, " outlineType={0}" },
                                                                                        { GlowName, " glow=True" },
                                                                                        { ReflectionName, " reflection=True" },
                                                                                        { NoFillEntityName, " textFill=True" },
                                                                                        { GradientFillEntityName, " textFill=True" },
                                                                                        { BlipFillEntityName, " textFill=True" },
                                                                                        { PatternFillEntityName, " textFill=True" },
                                                                                    };

        /// <summary>
        /// Turns effect-list child entities into short effect names; both shadow kinds collapse to
        /// shadow, which has no entry in AcceptedFormattingTypes here, while glow and reflection
        /// do.
        /// </summary>
        public static readonly IDictionary<string, string> EffectListFormattingTagsMapping = new Dictionary<string, string>
                                                                                             {
                                                                                                 { InnerShadowEntityName, "shadow" },
                                                                                                 { OuterShadowEntityName, "shadow" },
                                                                                                 { GlowEntityName, "glow" },
                                                                                                 { ReflectionEntityName, "reflection" },
                                                                                             };

        #region Types of formattings

        /// <summary>
        /// Scheme color names in their short DrawingML form; FormattingConstants has fields with
        /// the same names but long values such as background1, so the owning class decides the
        /// text, and only the accent values agree between the two.
        /// </summary>
        public const string Background1ColorIdentifier = "bg1";

        public const string Text1ColorIdentifier = "tx1";

        public const string Background2ColorIdentifier = "bg2";

        public const string Text2ColorIdentifier = "tx2";

        public const string Accent1ColorIdentifier = "accent1";

        public const string Accent2ColorIdentifier = "accent2";

        public const string Accent3ColorIdentifier = "accent3";

        public const string Accent4ColorIdentifier = "accent4";

        public const string Accent5ColorIdentifier = "accent5";

        public const string Accent6ColorIdentifier = "accent6";

        public const string HyperlinkColorIdentifier = "hlink";

        public const string FollowedHyperlinkColorIdentifier = "folHlink";

        public const string Dark1ColorIdentifier = "dk1";

        public const string Light1ColorIdentifier = "lt1";

        public const string Dark2ColorIdentifier = "dk2";

        public const string Light2ColorIdentifier = "lt2";

        #endregion
    }
    #endregion
}
