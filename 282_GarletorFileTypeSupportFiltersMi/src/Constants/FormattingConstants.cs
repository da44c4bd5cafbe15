/*
 * Holds the fixed names, templates and lookup tables for reading WordprocessingML run properties:
 * element and attribute names with their w: or w14: prefix, style names, meta keys, and
 * placeholder and display templates. Arrays sort run-property entities into known, hidden,
 * non-formatting, advanced-font and ignored groups, while dictionaries map Word tag names to
 * framework formatting names, framework or local names to " key={0}" display fragments, skip
 * reasons to placeholder templates and highlight names to hex colors. Several strings are
 * composite format templates with {0} or {1} slots, and the font and hint constants are pieces
 * that concatenate into whole w:rFonts tags. Every member is static and set up when the type first
 * initialises.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    using System.Collections.Generic;

    using Formatting = Garletor.FileTypeSupport.Framework.Formatting;

    /// <summary>
    /// This class contains the constants used to detect the presence and value of a 
    /// particular run-properties XML tag in the body of a Microsoft Office document.
    /// </summary>
    /// <remarks>
    /// The run properties described in this class are common attributes of the runs of 
    /// the first paragraph. It is not all of the run properties, only those are featured 
    /// that are used as metadata information for content extraction.
    /// </remarks>
    internal static class FormattingConstants
    {
        #region Keys and names

        /// <summary>
        /// Short tag name for content formatting; the next constant is the key under which a tag
        /// pair's type is stored, and the two strings are not interchangeable.
        /// </summary>
        public const string ContentFormattingTag = "cf";

        public const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        /// <summary>
        /// Value meaning no underline: a w:u element with this value is present yet draws nothing,
        /// so the tag being present does not by itself mean underlined text.
        /// </summary>
        public const string UnderlineNoneValue = "none";

        /// <summary>
        /// Word's automatic color value; it is not a key of HighlightColorTable, so a lookup there
        /// with auto finds nothing.
        /// </summary>
        public const string ColorAutoValue = "auto";

        #endregion
        #region Styles

        /// <summary>
        /// contains the reference style classified as subtle effect, describes the style used to refer to the anchor in the text body
        /// </summary>
        public const string SubtleReference = "Subtle Reference";

        /// <summary>
        /// The reference style names are all lower case while the anchor names are capitalised;
        /// compared ordinally, each matches only text spelt with exactly this case.
        /// </summary>
        public const string EndnoteReferenceStyleName = "endnote reference";
        public const string EndnoteAnchorStyleName = "Endnote Anchor";

        public const string FootnoteReferenceStyleName = "footnote reference";
        public const string FootnoteAnchorStyleName = "Footnote Anchor";
        #endregion

        #region Tags

        #region Run properties

        /// <summary>
        /// w:eastAsianLayout is also listed in NotFormattingAttributeEntities and KnownEntities.
        /// </summary>
        public const string EastAsianLayout = "w:eastAsianLayout";

        /// <summary>
        /// w:caps and w:smallCaps are element names; CapsName, AllCapsName and SmallCapsName
        /// further down are the separate display keys used in AcceptedFormattingTypes.
        /// </summary>
        public const string Caps = "w:caps";

        public const string SmallCaps = "w:smallCaps";

        /// <summary>
        /// Emboss and imprint elements; in AcceptedFormattingTypes the imprint effect is written
        /// under the word engrave, not imprint.
        /// </summary>
        public const string EmbossTagName = "w:emboss";

        public const string ImprintTagName = "w:imprint";

        /// <summary>
        /// Shadow exists as one element in the w: namespace and one in w14:, and KnownEntities
        /// lists both.
        /// </summary>
        public const string OutlineTagName = "w:outline";

        public const string ShadowTagName = "w:shadow";

        public const string CtShadowTagName = "w14:shadow";

        /// <summary>
        /// Complex script twins of bold, italic and size; all three are in KnownEntities but have
        /// no entry in DrarovexFormattingNames.
        /// </summary>
        public const string BoldComplexScriptTagName = "w:bCs";

        public const string ItalicComplexScriptTagName = "w:iCs";

        public const string FontSizeComplexScriptTagName = "w:szCs";

        /// <summary>
        /// w:spacing and w:kern are advanced font entities: they appear in both
        /// AdvancedFontEntities and NotFormattingAttributeEntities.
        /// </summary>
        public const string SpacingTagName = "w:spacing";

        public const string KerningTagName = "w:kern";

        /// <summary>
        /// The three w:vertAlign values; with the TextPosition template " {0}=True", superscript
        /// gives " superscript=True".
        /// </summary>
        public const string VertAlignAttributeSuperscriptValue = "superscript";

        public const string VertAlignAttributeSubscriptValue = "subscript";

        public const string VertAlignAttributeNormalValue = "normal";

        /// <summary>
        /// Theme color attribute on w:color; its values are the long identifiers in the color
        /// constants region, such as accent1 or background1.
        /// </summary>
        public const string ThemeColorAttribute = "w:themeColor";

        /// <summary>
        /// Matches the start of every w14 name in this class, such as w14:textOutline or w14:glow.
        /// </summary>
        public const string W14Prefix = "w14:";

        public const string TextOutlineTagName = "w14:textOutline";

        public const string ReflectionTagName = "w14:reflection";

        public const string GlowTagName = "w14:glow";

        /// <summary>
        /// w14:alpha is not in KnownEntities or in any dictionary here.
        /// </summary>
        public const string AlphaTagName = "w14:alpha";

        #endregion

        #endregion

        #region Specials

        public const string SkipContentKey = "SkippedContent";

        /// <summary>
        /// Private template reachable only through GetPlaceholderTagContent; {0} takes the value,
        /// e.g. formatting it with Heading gives &lt;nts value="Heading"/&gt;.
        /// </summary>
        private const string NonTranslatableStylePlaceholder = "<nts value=\"{0}\"/>";
        /// <summary>
        /// Template for the HiddenText entry of GetPlaceholderTagContent; formatting it with abc
        /// gives &lt;text value="abc"/&gt;, the value placed as given between the quotes.
        /// </summary>
        public const string HiddenTextPlaceholder = "<text value=\"{0}\"/>";

        

        /// <summary>
        /// w:vanish, w:specVanish and w:webHidden make up HiddenFormattingEntities; VanishTag is
        /// the self-closed tag form of the first.
        /// </summary>
        public const string Vanish = "w:vanish";

        public const string SpecialVanish = "w:specVanish";

        public const string VanishTag = "<w:vanish/>";

        public const string WebHiddenTextTagName = "w:webHidden";

        /// <summary>
        /// Meta key for paragraph-level formatting, kept apart from the run-level meta keys further
        /// down.
        /// </summary>
        public const string ParagraphPropertiesContentMetaKey = "ParagraphFormatting";

        #endregion

        #region Formatting hints

        #region Styles

        /// <summary>
        /// heading style in Word
        /// </summary>
        public const string Heading = "heading";

        /// <summary>
        /// Title, Subtitle and List Paragraph are exact style names with capitals and spaces,
        /// whereas Heading above is only the lower-case stem heading.
        /// </summary>
        public const string Title = "Title";

        public const string Subtitle = "Subtitle";

        public const string ListParagraph = "List Paragraph";

        #endregion

        #region Run properties

        /// <summary>
        /// Joins two parts with a spaced dash, e.g. string.Format with Bold and True gives Bold -
        /// True.
        /// </summary>
        public const string ContextInformationDescriptionFormat = "{0} - {1}";

        /// <summary>
        /// the name to display of a char style
        /// </summary>
        public const string StylesName = "rStyle";

        /// <summary>
        /// the actual Word name of the char style
        /// </summary>
        public const string WordStylesName = "w:rStyle";

        /// <summary>
        /// the name to display of a font theme value
        /// </summary>
        public const string FontThemeName = "FontTheme";

        #region Character effects
        /// <summary>
        /// the name to display of a caps property
        /// </summary>
        public const string CapsName = "caps";

        /// <summary>
        /// the name to display of an all caps property
        /// </summary>
        public const string AllCapsName = "allCaps";

        /// <summary>
        /// the name to display of a small caps property
        /// </summary>
        public const string SmallCapsName = "smallCaps";

        /// <summary>
        /// the name to display of an emboss property
        /// </summary>
        public const string EmbossName = "emboss";

        /// <summary>
        /// the name to display of an imprint property
        /// </summary>
        public const string ImprintName = "imprint";

        /// <summary>
        /// the name to display of an outline property
        /// </summary>
        public const string OutlineName = "outline";

        /// <summary>
        /// the name to display of a shadow property
        /// </summary>
        public const string ShadowName = "shadow";

        /// <summary>
        /// the name to display of a border property
        /// </summary>
        public const string BorderName = "border";

        /// <summary>
        /// the name to display of an effect property
        /// </summary>
        public const string EffectName = "effect";

        /// <summary>
        /// GlowName, Props3DName and Scene3DName are private, but their values reach callers as
        /// keys of AcceptedFormattingTypes, each with a fixed " name=True" fragment; GlowName here
        /// is w14:glow, unlike the field of the same name in DrawingFormattingConstants.
        /// </summary>
        private const string GlowName = "w14:glow";

        private const string Props3DName = "w14:props3d";

        private const string Scene3DName = "w14:scene3d";

        /// <summary>
        /// w14:textFill maps to " textFill=True", the same text as TextFillDisplay below.
        /// </summary>
        public const string TextFillName = "w14:textFill";
        #endregion

        /// <summary>
        /// Display key for hidden text, mapped to " hidden={0}"; it is a plain word, not an element
        /// name like w:vanish.
        /// </summary>
        public const string HiddenName = "hidden";

        /// <summary>
        /// w14:prstDash keys the " outlineType={0}" fragment, the same text as OutlineTypeDisplay.
        /// </summary>
        public const string PresetDashName = "w14:prstDash";

        /// <summary>
        /// w:bdr and w:effect are element names; their display keys are BorderName and EffectName,
        /// which map to " border={0}" and " effect={0}".
        /// </summary>
        public const string BorderTagName = "w:bdr";

        public const string EffectTagName = "w:effect";

        public const string PlaceholderFormattingFromTagPair = "placeholderFormattingFromTagPair";

        /// <summary>
        /// Attribute fragment with a leading space and trailing equals sign, the same shape as "
        /// style={0}" in AcceptedFormattingTypes but with no slot.
        /// </summary>
        public const string StyleAttribute = " style=";

        public const string ParentTag = "ParentTag";

        #region Special Character

        /// <summary>
        /// The template to generate the special characters,
        /// in which setting the font name and the hex value of the symbol.
        /// </summary>
        public const string SpecialFontPlaceholder = @"<symbol font=""{0}"" value=""{1}""/>";

        /// <summary>
        /// the special character is from existing paired special chracter tags e.g. w:sym
        /// </summary>
        public const string SpecialCharacter = "SpecialCharacter";
        #endregion

        #region Attribute: Font
        /// <summary>
        /// Element name for run fonts; the whole-tag strings below build on it, and
        /// DrarovexFormattingNames maps it to the framework FontName name.
        /// </summary>
        public const string WordRunFonts = "w:rFonts";

        #region right to left support
        /// <summary>
        /// Self-closed right-to-left tag; RtlName is its bare element name, the form listed in
        /// KnownEntities.
        /// </summary>
        public const string Rtl = "<w:rtl/>";

        public const string RtlName = "w:rtl";

        /// <summary>
        /// This font is used on parse time to decide if the rList needs to be 
        /// adjusted after the outputformat so that the tags are output in correct positions.
        /// </summary>
        public const string ComplexScriptFont = "<w:rFonts w:hint=\"cs\"/>";

        /// <summary>
        /// This font is used on parse time to decide if the rList needs to be 
        /// adjusted after the outputformat so that the tags are output in correct positions.
        /// </summary>
        public const string EastAsianFont = "<w:rFonts w:hint=\"eastAsia\"/>";

        /// <summary>
        /// What ComplexScriptFont or EastAsianFont becomes once the RemoveHint pattern strips the
        /// hint attribute.
        /// </summary>
        public const string EmptyFont = "<w:rFonts/>";

        /// <summary>
        /// Closing of an empty element; "&lt;w:rFonts" + ComplexScriptHint + EndOfEntity spells
        /// exactly ComplexScriptFont, and the same with EastAsianHint gives EastAsianFont.
        /// </summary>
        public const string EndOfEntity = "/>";

        public const string ComplexScriptHint = " w:hint=\"cs\"";

        public const string EastAsianHint = " w:hint=\"eastAsia\"";

        /// <summary>
        /// A regular expression, not literal text: a space, w:hint=, a quote, any run of non-quote
        /// characters and a closing quote; removing its match from &lt;w:rFonts
        /// w:hint="eastAsia"/&gt; leaves &lt;w:rFonts/&gt;. Any hint value matches, an empty one
        /// included.
        /// </summary>
        public const string RemoveHint = " w:hint=\"[^\"]*\"";

        /// <summary>
        /// Bare attribute name, without the leading space and quoted value that the hint fragments
        /// carry.
        /// </summary>
        public const string Hint = "w:hint";
        #endregion

        /// <summary>
        /// Self-closed bidirectional tag; KnownEntities lists w:rtl but not w:bidi.
        /// </summary>
        public const string Bidi = "<w:bidi/>";

        #endregion

        /// <summary>
        /// it used to split font names which have more than 1 spaces as a single word
        /// because Word doesn't check the formatting during the spell check as there is
        /// font set, however in extractraw content, one font setting could be translatable
        /// and base on this string split, the string becomes separate words (actually they
        /// are still one more fonts settings.
        /// </summary>
        public const string Whitespaces = @"\s+";

        /// <summary>
        /// w:ascii and w:hAnsi are w:rFonts attributes naming the font for ASCII and high ANSI
        /// text; they are not among ComplexScriptAndAsianFontAttributes.
        /// </summary>
        public const string AsciiAttr = "w:ascii";

        public const string HighAnsiAttr = "w:hAnsi";

        #endregion

        #region Colors
        /// <summary>
        /// Lower-case color name; it matches the black key of HighlightColorTable, whose keys are
        /// compared case-sensitively.
        /// </summary>
        public const string Black = "black";

        #endregion

        #region Run property tags

        /// <summary>
        /// These element names reappear as literal strings in DrarovexFormattingNames and
        /// KnownEntities, so editing a constant here does not change those tables.
        /// </summary>
        public const string BoldTagName = "w:b";

        public const string ItalicTagName = "w:i";

        public const string UnderlineTagName = "w:u";

        /// <summary>
        /// w:strike and w:dstrike are two elements that DrarovexFormattingNames maps to the same
        /// framework Strikethrough name, so that map alone cannot tell single from double strike.
        /// </summary>
        public const string Strike = "w:strike";

        public const string DoubleStrike = "w:dstrike";

        public const string Color = "w:color";

        public const string HighlightColor = "w:highlight";

        /// <summary>
        /// Word gives w:sz in half-points, so w:val="24" is 12 pt.
        /// </summary>
        public const string FontSizeTagName = "w:sz";

        public const string VerticalTextAlignment = "w:vertAlign";

        #endregion

        #region Fonts

        /// <summary>
        /// These attribute names are also spelt out as literals in
        /// ComplexScriptAndAsianFontAttributes and as keys of
        /// ComplexScriptAndAsianFontAttributesToMetaKey.
        /// </summary>
        public const string ComplexScriptFontAttributeName = "w:cs";

        public const string EastAsianFontAttributeName = "w:eastAsia";

        public const string ComplexScriptThemeFontAttributeName = "w:cstheme";

        public const string EastAsianThemeFontAttributeName = "w:eastAsiaTheme";

        /// <summary>
        /// Meta data keys, needs storing them with run properties, otherwise some scenario (CR-346 -> CR-345 ->CR-344 cannot run 
        /// inline in batch. Revisions tags inside run needs to be store as is and the run should not be normalized and broken which 
        /// finally may result in wrong content rseg.
        /// </summary>
        public const string ComplexScriptFontMetaKey = "ComplexScriptFont";

        /// <summary>
        /// Meta keys paired with the four font attributes in
        /// ComplexScriptAndAsianFontAttributesToMetaKey and also keys of AcceptedFormattingTypes,
        /// so a font attribute reaches its display fragment in two lookups, e.g. w:eastAsia to
        /// EastAsianFont to " eastAsianFont={0}".
        /// </summary>
        public const string EastAsianFontMetaKey = "EastAsianFont";

        public const string ComplexScriptThemeFontMetaKey = "ComplexScriptThemeFont";

        public const string EastAsianThemeFontMetaKey = "EastAsianThemeThemeFont";
        #endregion

        #region Color constants

        /// <summary>
        /// Long theme color names as used by w:themeColor; DrawingFormattingConstants has fields of
        /// the same names with short values such as bg1, and only the accent values agree between
        /// the two.
        /// </summary>
        public const string Background1ColorIdentifier = "background1";

        public const string Text1ColorIdentifier = "text1";

        public const string Background2ColorIdentifier = "background2";

        public const string Text2ColorIdentifier = "text2";

        public const string Accent1ColorIdentifier = "accent1";

        public const string Accent2ColorIdentifier = "accent2";

        public const string Accent3ColorIdentifier = "accent3";

        public const string Accent4ColorIdentifier = "accent4";

        public const string Accent5ColorIdentifier = "accent5";

        public const string Accent6ColorIdentifier = "accent6";

        public const string HyperlinkColorIdentifier = "hyperlink";

        public const string FollowedHyperlinkColorIdentifier = "followedHyperlink";

        public const string Dark1ColorIdentifier = "dark1";

        public const string Light1ColorIdentifier = "light1";

        public const string Dark2ColorIdentifier = "dark2";

        public const string Light2ColorIdentifier = "light2";
        #endregion

        #endregion

        #region Display names

        #region Displays for extracting content

        /// <summary>
        /// These four fragments equal, character for character, entries of AcceptedFormattingTypes
        /// here and of the DrawingML table in DrawingFormattingConstants; only outlineType keeps a
        /// {0} slot.
        /// </summary>
        public const string TextFillDisplay = " textFill=True";

        public const string ReflectionDisplay = " reflection=True";

        public const string GlowDisplay = " glow=True";

        public const string OutlineTypeDisplay = " outlineType={0}";

        #endregion

        /// <summary>
        /// Picks a placeholder template per skip reason; both templates take one {0} slot. A member
        /// added to ReasonToSkipText needs an entry here, since indexing a Dictionary with a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ReasonToSkipText, string> GetPlaceholderTagContent = new Dictionary<ReasonToSkipText, string>
                                                                        {
                                                                            { ReasonToSkipText.HiddenText, HiddenTextPlaceholder },
                                                                            { ReasonToSkipText.NonTranslatableStyle, NonTranslatableStylePlaceholder }
                                                                        };

        #endregion

        #region Filters

        /// <summary>
        /// Symbol-type font names, spelt with exact case and spacing, such as Wingdings 2 with one
        /// space; default string equality is ordinal, so wingdings would not equal any entry.
        /// </summary>
        public static readonly string[] FormattingFonts = new[] 
                                                          { 
                                                              "Webdings", 
                                                              "Wingdings", 
                                                              "Wingdings 2", 
                                                              "Wingdings 3", 
                                                              "Symbol",
                                                              "MT Extra", 
                                                              "MS Outlook", 
                                                              "Bookshelf Symbol 7", 
                                                              "MS Reference Specialty",
                                                              "Marlett" 
                                                          };
        #endregion

        #region Hashtables

        /// <summary>
        /// Word run element names to framework formatting names; no comparer is given, so keys
        /// match case-sensitively, and a repeated key would throw while the type initialises.
        /// </summary>
        public static readonly Dictionary<string, string> DrarovexFormattingNames = new Dictionary<string, string>
                                                                                  {
                                                                                      { "w:b", Formatting.Bold.Name },
                                                                                      { "w:i", Formatting.Italic.Name },
                                                                                      { "w:u", Formatting.Underline.Name },
                                                                                      { "w:strike", Formatting.Strikethrough.Name },
                                                                                      { "w:dstrike", Formatting.Strikethrough.Name },
                                                                                      { "w:rFonts", Formatting.FontName.Name },
                                                                                      { "w:sz", Formatting.FontSize.Name },
                                                                                      { "w:color", Formatting.TextColor.Name },
                                                                                      { "w:vertAlign", Formatting.TextPosition.Name },
                                                                                      { "w:highlight", Formatting.BackgroundColor.Name }
                                                                                  };
                                                                            
        /// <summary>
        /// Entities not treated as formatting; the first ten are the same as AdvancedFontEntities,
        /// followed by w:em, w:rPrChange, w:shd, w:snapToGrid and w:eastAsianLayout. The two arrays
        /// are separate literals, so an edit to one is not mirrored in the other.
        /// </summary>
        public static readonly string[] NotFormattingAttributeEntities = new[]
                                                                         {
                                                                             "w:w",
                                                                             "w:spacing",
                                                                             "w:position",
                                                                             "w:kern",
                                                                             "w14:ligatures",
                                                                             "w14:numSpacing",
                                                                             "w14:numForm",
                                                                             "w14:stylisticSets",
                                                                             "w14:cntxtAlts",
                                                                             "w:fitText",
                                                                             "w:em",
                                                                             "w:rPrChange",
                                                                             "w:shd",
                                                                             "w:snapToGrid",
                                                                             "w:eastAsianLayout"
                                                                         };

        /// <summary>
        /// Built from const fields, whose values are fixed at compile time, so unlike arrays built
        /// from other static arrays its place in the file does not affect its contents.
        /// </summary>
        public static readonly string[] HiddenFormattingEntities = new[]
                                                                   {
                                                                       Vanish, 
                                                                       SpecialVanish,
                                                                       WebHiddenTextTagName
                                                                   };

        /// <summary>
        /// Run-property element names held as known; it contains every entry of
        /// HiddenFormattingEntities, NotFormattingAttributeEntities and IgnoredFormattingEntities
        /// and every key of DrarovexFormattingNames, but not w14:alpha or w:bidi.
        /// </summary>
        public static readonly string[] KnownEntities = new[]
                                                        {
                                                            "w:b",
                                                            "w:bCs",
                                                            "w:bdr",
                                                            "w:caps",
                                                            "w:w",
                                                            "w:color",
                                                            "w:cs",
                                                            "w14:cntxtAlts",
                                                            "w:dstrike",
                                                            "w:eastAsianLayout",
                                                            "w:emboss",
                                                            "w:em",
                                                            "w14:textFill",
                                                            "w:fitText",
                                                            "w:sz",
                                                            "w:szCs",
                                                            "w14:glow",
                                                            "w:highlight",
                                                            "w:imprint",
                                                            "w:i",
                                                            "w:iCs",
                                                            "w:kern",
                                                            "w:lang",
                                                            "w14:ligatures",
                                                            "w:noProof",
                                                            "w14:numForm",
                                                            "w14:numSpacing",
                                                            "w:outline",
                                                            "w:position",
                                                            "w14:props3d",
                                                            "w14:reflection",
                                                            "w:rtl",
                                                            "w:rFonts",
                                                            "w:rPrChange",
                                                            "w:rStyle",
                                                            "w14:scene3d",
                                                            "w:shd",
                                                            "w:shadow",
                                                            "w14:shadow",
                                                            "w:smallCaps",
                                                            "w:snapToGrid",
                                                            "w:spacing",
                                                            "w:specVanish",
                                                            "w:strike",
                                                            "w14:stylisticSets",
                                                            "w:effect",
                                                            "w14:textOutline",
                                                            "w:u",
                                                            "w:vanish",
                                                            "w:vertAlign",
                                                            "w:webHidden"
                                                        };
        #endregion

        #region String arrays

        /// <summary>
        /// Advanced font settings such as character width, spacing, position, kerning and the w14
        /// typography options, ending with w:fitText.
        /// </summary>
        public static readonly string[] AdvancedFontEntities = new[]
                                                               {
                                                                   "w:w",
                                                                   "w:spacing",
                                                                   "w:position",
                                                                   "w:kern",
                                                                   "w14:ligatures",
                                                                   "w14:numSpacing",
                                                                   "w14:numForm",
                                                                   "w14:stylisticSets",
                                                                   "w14:cntxtAlts",
                                                                   "w:fitText"
                                                               };

        /// <summary>
        /// w:cs and w:noProof are the ignored entities; both are also in KnownEntities.
        /// </summary>
        public static readonly string[] IgnoredFormattingEntities = new[]
                                                                    {
                                                                        "w:cs",
                                                                        "w:noProof"
                                                                    };

        /// <summary>
        /// The w:rFonts attributes for complex script and East Asian fonts and their theme
        /// variants, in the same order as the keys of the meta-key map below.
        /// </summary>
        public static readonly string[] ComplexScriptAndAsianFontAttributes = new[]
                                                                              {
                                                                                  "w:cs", "w:eastAsia", "w:cstheme", "w:eastAsiaTheme"
                                                                              };

        /// <summary>
        /// Example: w:cstheme maps to ComplexScriptThemeFont, which AcceptedFormattingTypes turns
        /// into " complexScriptThemeFont={0}".
        /// </summary>
        public static readonly Dictionary<string, string> ComplexScriptAndAsianFontAttributesToMetaKey = new Dictionary<string, string>
                                                                                                         {
                                                                                                             { "w:cs", ComplexScriptFontMetaKey },
                                                                                                             { "w:eastAsia", EastAsianFontMetaKey },
                                                                                                             { "w:cstheme", ComplexScriptThemeFontMetaKey },
                                                                                                             { "w:eastAsiaTheme", EastAsianThemeFontMetaKey },
                                                                                                         };
        #endregion

        #region Value

        #region Supporting Formattings

        /// <summary>
        /// Display fragments keyed by framework or local names; each starts with a space so several
        /// can be joined, and {0} takes the value, e.g. " bold={0}" with True gives " bold=True".
        /// TextPosition puts the value where a key would be, so superscript gives "
        /// superscript=True", and fixed entries such as " glow=True" ignore any argument passed to
        /// string.Format.
        /// </summary>
        public static readonly Dictionary<string, string> AcceptedFormattingTypes = new Dictionary<string, string>
                                                                                    {
                                                                                        { Formatting.Bold.Name, " bold={0}" },
                                                                                        { Formatting.Italic.Name, " italic={0}" },
                                                                                        { Formatting.Underline.Name, " underline={0}" },
                                                                                        { Formatting.Strikethrough.Name, " strikethrough={0}" },
                                                                                        { Formatting.FontName.Name, " font={0}" },
                                                                                        { FontThemeName, " fontTheme={0}" },
                                                                                        { Formatting.FontSize.Name, " size={0}" },
                                                                                        { Formatting.BackgroundColor.Name, " highlight={0}" },
                                                                                        { Formatting.TextColor.Name, " color={0}" },
                                                                                        { Formatting.TextPosition.Name, " {0}=True" },
                                                                                        { StylesName, " style={0}" },
                                                                                        { CapsName, " caps={0}" },
                                                                                        { AllCapsName, " allCaps={0}" },
                                                                                        { SmallCapsName, " smallCaps={0}" },
                                                                                        { EmbossName, " emboss={0}" },
                                                                                        { ImprintName, " engrave={0}" },
                                                                                        { OutlineName, " outline={0}" },
                                                                                        { ShadowName, " shadow={0}" },
                                                                                        { BorderName, " border={0}" },
                                                                                        { EffectName, " effect={0}" },
                                                                                        { GlowName, " glow=True" },
                                                                                        { ReflectionTagName, " reflection=True" },
                                                                                        { Props3DName, " props3d=True" },
                                                                                        { Scene3DName, " scene3d=True" },
                                                                                        { TextFillName, " textFill=True" },
                                                                                        { HiddenName, " hidden={0}" },
                                                                                        { PresetDashName, " outlineType={0}" },
                                                                                        { ComplexScriptFontMetaKey, " complexScriptFont={0}" },
                                                                                        { EastAsianFontMetaKey, " eastAsianFont={0}" },
                                                                                        { ComplexScriptThemeFontMetaKey, " complexScriptThemeFont={0}" },
                                                                                        { EastAsianThemeFontMetaKey, " eastAsianThemeFont={0}" }
                                                                                    };

        /// <summary>
        /// Word highlight names to six-digit hex colors written without a leading #; keys are
        /// case-sensitive, so darkBlue matches but DarkBlue does not, and auto and none have no
        /// entry.
        /// </summary>
        public static readonly Dictionary<string, string> HighlightColorTable = new Dictionary<string, string>
                                                                                 {
                                                                                     { "yellow", "FFFF00" },
                                                                                     { "green", "00FF00" },
                                                                                     { "cyan", "00FFFF" },
                                                                                     { "magenta", "FF00FF" },
                                                                                     { "blue", "0000FF" },
                                                                                     { "red", "FF0000" },
                                                                                     { "darkBlue", "000080" },
                                                                                     { "darkCyan", "008080" },
                                                                                     { "darkGreen", "008000" },
                                                                                     { "darkMagenta", "800080" },
                                                                                     { "darkRed", "800000" },
                                                                                     { "darkYellow", "808000" },
                                                                                     { "darkGray", "808080" },
                                                                                     { "lightGray", "C0C0C0" },
                                                                                     { "black", "000000" },
                                                                                     { "white", "FFFFFF" },
                                                                                 };
        #endregion

        #region Specials

        /// <summary>
        /// Reasons a stretch of text is skipped; each member keys a template in
        /// GetPlaceholderTagContent.
        /// </summary>
        public enum ReasonToSkipText
        {
            /// <summary>
            /// Set explicitly to zero, so default(ReasonToSkipText) is HiddenText.
            /// </summary>
            HiddenText = 0,

            /// <summary>
            /// Implicitly 1, one more than HiddenText.
            /// </summary>
            NonTranslatableStyle
        }

        #endregion
        #endregion
    }
}
