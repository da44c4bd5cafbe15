/*
 * Holds the shared names, metadata keys, placeholder templates and lookup tables that the filter's
 * parsing and writing code use, so that both sides build and recognize the same strings. Nested
 * static classes group them by topic. Most members are compile-time constants, while the arrays,
 * maps and ContextData objects are static readonly fields built once, when each class is first
 * used. Within QuickInserts the two maps depend on the tag id fields declared above them, so their
 * textual order matters. The arrays at the top read Name from CustomContextInfos, which forces
 * that nested class to initialize before they are filled.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants
{
    /// <summary>
    /// Static holder with no state beyond its initialized fields; every member is reached as
    /// FilterConstants.X or FilterConstants.Nested.X.
    /// </summary>
    internal static class FilterConstants
    {
        /// <summary>
        /// As a const, this string is copied into each caller at compile time, so code built
        /// against an older value keeps that value until it is rebuilt.
        /// </summary>
        public const string DependencyFileId = "FrameMaker.DependencyFileId";

        /// <summary>
        /// Mixes literal context type ids with names taken from the CustomContextInformation
        /// resources and from CustomContextInfos. Reading TableTitle.Name and TableBody.Name here
        /// runs CustomContextInfos' static initializer first, so those entries are filled in by the
        /// time this array is built.
        /// </summary>
        public static readonly string[] StructureInfoTypes =
        {
            "garletor:footnote",
            "x-tm-listitem",
            "garletor:frame",
            "garletor:table",
            CustomContextInfos.TableTitle.Name,
            "x-tm-table-heading",
            "garletor:table-row",
            CustomContextInfos.TableBody.Name,
            CustomContextInformation.MasterPageName,
            CustomContextInformation.FileInfoName,
            CustomContextInformation.ElementDefCatalogName,
            CustomContextInformation.ElementDefName,
            CustomContextInformation.PrefixRulesName,
            CustomContextInformation.SuffixRulesName,
            CustomContextInformation.ContextFormatRuleName,
            CustomContextInformation.IfName,
            CustomContextInformation.ElseIfName,
            CustomContextInformation.ElseName,
            "garletor:element",
            CustomContextInformation.ElementAttributeName,
            CustomContextInformation.ReferenceCollectionName,
            CustomContextInformation.ReferencePageName
        };

        /// <summary>
        /// Each of these four names also appears in StructureInfoTypes, so this array is a narrower
        /// subset of those structure contexts.
        /// </summary>
        public static readonly string[] ParagraphFollows =
        {
            CustomContextInformation.MasterPageName,
            CustomContextInformation.ReferencePageName,
            "garletor:frame",
            CustomContextInfos.TableTitle.Name
        };

        /// <summary>
        /// Of these five names, footnote and list item also appear in StructureInfoTypes, while
        /// paragraph, table cell and hidden conditional text do not.
        /// </summary>
        public static readonly string[] WriterParagraphContextTypes =
        {
            "garletor:paragraph",
            "garletor:footnote",
            "x-tm-listitem",
            "x-tm-table-cell",
            CustomContextInfos.HiddenConditionalText.Name
        };

        /// <summary>
        /// StartsAt and EndsAt form a pair of metadata keys; the MetadataKey and MetaKey suffixes
        /// differ only in name, since both kinds are plain key strings.
        /// </summary>
        public const string StartsAtMetadataKey = "StartsAt";
        public const string EndsAtMetaKey = "EndsAt";
        public const string MarkerLocationMetaKey = "MarkerLocation";
        public const string ReferencedMarkerPlaceholderIdMetaKey = "ReferencedMarkerPlaceholderId";
        public const string CrossRefPlaceholderIdMetaKey = "CrossRefPlaceholderId";
        public const string VariableLocationMetadataKey = "VariableLocation";
        public const string VariableFormatElementMetaKey = "VariableFormatElement";
        public const string TextCharMetaKey = "TextChar";
        public const string SymbolFontMetaKey = "SymbolFont";
        /// <summary>
        /// Opening and closing tag for sort-order text, with "so" as the short display label.
        /// SortOrderQuickTagId below maps to a Font with no properties set.
        /// </summary>
        public const string SortOrderStartTag = "<so>";
        public const string SortOrderEndTag = "</so>";
        public const string SortOrderDisplayText = "so";

        /// <summary>
        /// Single characters and one-character strings kept as constants so string building code
        /// shares them instead of repeating literals.
        /// </summary>
        public const char Minus = '-';
        public const char Equal = '=';

        public const string PlusString = "+";
        public const string QuoteString = "\"";
        public const string SpaceString = " ";

        /// <summary>
        /// Upper length for one file-info entry, kept next to the chunk length used for its value.
        /// </summary>
        public const int FileInfoEntryMaxLength = 30000;
        /// <summary>
        /// If a value at the 30000 limit were cut into pieces of this length, that would give 435
        /// pieces: 434 full ones of 69 characters (29946) plus one of 54.
        /// </summary>
        public const int FileInfoEntryValueChunkLength = 69;

        /// <summary>
        /// Links quick-insert buttons to tag ids, and tag ids to the font properties they set, in
        /// two steps: QuickInsertIds to tag id, then tag id to Font.
        /// </summary>
        public static class QuickInserts
        {
            /// <summary>
            /// These six ids come from Enum.ToString on QuickTagDefaultId, which yields the member
            /// name such as "Bold". That call is not a constant expression, so these are static
            /// readonly rather than const, and they must stay above the maps below, because static
            /// fields initialize in textual order.
            /// </summary>
            public static readonly string BoldQuickTagId = QuickTagDefaultId.Bold.ToString();
            public static readonly string ItalicQuickTagId = QuickTagDefaultId.Italic.ToString();
            public static readonly string UnderlineQuickTagId = QuickTagDefaultId.Underline.ToString();
            public static readonly string SubscriptQuickTagId = QuickTagDefaultId.Subscript.ToString();
            public static readonly string SuperscriptQuickTagId = QuickTagDefaultId.Superscript.ToString();
            public static readonly string SmallCapsQuickTagId = QuickTagDefaultId.SmallCaps.ToString();

            /// <summary>
            /// Ids for the "turn off" counterparts of the six formatting tags above; each one is
            /// paired in QuickTagIdToFormattingMap with the opposite font value.
            /// </summary>
            public const string NoBoldQuickTagId = "AdobeFrameMakerDocuments.NoBold";
            public const string NoItalicQuickTagId = "AdobeFrameMakerDocuments.NoItalic";
            public const string NoUnderlineQuickTagId = "AdobeFrameMakerDocuments.NoUnderlining";
            public const string NoSuperscriptQuickTagId = "AdobeFrameMakerDocuments.NoSuperscript";
            public const string NoSubscriptQuickTagId = "AdobeFrameMakerDocuments.NoSubscript";
            public const string NoSmallCapsQuickTagId = "AdobeFrameMakerDocuments.NoSmallCaps";
            
            /// <summary>
            /// Appears only in QuickTagIdToFormattingMap; no QuickInsertIds entry maps to it.
            /// </summary>
            public const string YellowBackgroundQuickTagId = "MIFDocuments.YellowBackgroundColor";

            /// <summary>
            /// This is the tag that QuickInsertIds.ClearFormattingId maps to in the map below.
            /// </summary>
            public const string SortOrderQuickTagId = "MIFDocuments.ApplySortOrderIndex";

            /// <summary>
            /// Thirteen entries: six formatting ids, six matching "no" ids, and ClearFormattingId.
            /// Looking up a QuickInsertIds value not listed here with the indexer throws
            /// KeyNotFoundException, so callers without a guaranteed key need TryGetValue.
            /// </summary>
            public static readonly Dictionary<QuickInsertIds, string> QuickInsertIdToQuickTagIdMap =
                new Dictionary<QuickInsertIds, string>
                {
                    {QuickInsertIds.BoldId, BoldQuickTagId},
                    {QuickInsertIds.ItalicId, ItalicQuickTagId},
                    {QuickInsertIds.UnderlineId, UnderlineQuickTagId},
                    {QuickInsertIds.SubscriptId, SubscriptQuickTagId},
                    {QuickInsertIds.SuperscriptId, SuperscriptQuickTagId},
                    {QuickInsertIds.SmallcapsId, SmallCapsQuickTagId},
                    
                    {QuickInsertIds.NoboldId, NoBoldQuickTagId},
                    {QuickInsertIds.NoitalicId, NoItalicQuickTagId},
                    {QuickInsertIds.NounderlineId, NoUnderlineQuickTagId},
                    {QuickInsertIds.NosuperscriptId, NoSuperscriptQuickTagId},
                    {QuickInsertIds.NosubscriptId, NoSubscriptQuickTagId},
                    {QuickInsertIds.NosmallcapsId, NoSmallCapsQuickTagId},
                    
                    {QuickInsertIds.ClearFormattingId, SortOrderQuickTagId}
                };

            /// <summary>
            /// Each Font sets exactly one property and leaves the rest at their defaults, so an
            /// entry describes a single change and nothing more. The type is written in full as
            /// Parser.MifObjectModel.Font.Font because the file imports both System.Drawing, which
            /// has its own Font, and the Font namespace, so plain Font would be ambiguous.
            /// NoSuperscript and NoSubscript both set FPosition.FNormal, so those two entries hold
            /// the same change. FCase is set with the strings "FSmallCaps" and "FAsTyped" rather
            /// than an enum value. The sort-order entry is an empty Font with nothing set.
            /// </summary>
            public static readonly Dictionary<string, Parser.MifObjectModel.Font.Font> QuickTagIdToFormattingMap =
                new Dictionary<string, Parser.MifObjectModel.Font.Font>
                {
                    {BoldQuickTagId, new Parser.MifObjectModel.Font.Font {FWeight = FWeight.Bold}},
                    {ItalicQuickTagId, new Parser.MifObjectModel.Font.Font {FAngle = FAngle.Italic}},
                    {UnderlineQuickTagId, new Parser.MifObjectModel.Font.Font {FUnderlining = FUnderlining.FSingle}},
                    {SubscriptQuickTagId, new Parser.MifObjectModel.Font.Font {FPosition = FPosition.FSubscript}},
                    {SuperscriptQuickTagId, new Parser.MifObjectModel.Font.Font {FPosition = FPosition.FSuperscript}},
                    {SmallCapsQuickTagId, new Parser.MifObjectModel.Font.Font {FCase = "FSmallCaps"}},
                    
                    {NoBoldQuickTagId, new Parser.MifObjectModel.Font.Font {FWeight = FWeight.Regular}},
                    {NoItalicQuickTagId, new Parser.MifObjectModel.Font.Font {FAngle = FAngle.Regular}},
                    {NoUnderlineQuickTagId,
                        new Parser.MifObjectModel.Font.Font {FUnderlining = FUnderlining.FNoUnderlining}},
                    {NoSuperscriptQuickTagId, new Parser.MifObjectModel.Font.Font {FPosition = FPosition.FNormal}},
                    {NoSubscriptQuickTagId, new Parser.MifObjectModel.Font.Font {FPosition = FPosition.FNormal}},
                    {NoSmallCapsQuickTagId, new Parser.MifObjectModel.Font.Font {FCase = "FAsTyped"}},
                    
                    {YellowBackgroundQuickTagId, new Parser.MifObjectModel.Font.Font {FBackgroundColor = "Yellow"}},
                    
                    {SortOrderQuickTagId, new Parser.MifObjectModel.Font.Font()}
                };
        }

        /// <summary>
        /// Short type names for tags, one for each kind of inline object the filter represents.
        /// </summary>
        public static class TagTypeConstants
        {
            public const string Marker = "marker";
            public const string Table = "table";
            public const string Frame = "frame";
            public const string Footnote = "footnote";
            public const string CrossReference = "cross-ref";
            public const string TextInsert = "textinsert";
            public const string Element = "element";
            public const string ConditionalMarker = "cns-marker";
        }

        /// <summary>
        /// Most pairs here are a short name plus a content template whose {0} is filled with
        /// string.Format; for example, MarkerTagContentFormat with "Index" yields &lt;mk
        /// name="Index"/&gt;.
        /// </summary>
        public static class Placeholders
        {
            public const string HardReturnName = "hr";
            public const string HardReturnContents = "<hr/>";

            /// <summary>
            /// The char value is placed inside double quotes, so the output is a single
            /// self-closing tag.
            /// </summary>
            public const string CharName = "char";
            public const string CharContentFormat = "<char value=\"{0}\"/>";

            public const string AFrameName = "af";
            public const string AFrameContentFormat = "<af id=\"{0}\"/>";

            public const string UnsupportedContentName = "unsupported";
            public const string UnsupportedContentTagContentFormat = "<unsupported name=\"{0}\"/>";

            public const string UnsupportedContentLocationMetadataKey = "Location";
            public const string UnsupportedContentIsInParaButNotInParaLineMetadataKey = "IsInParaButNotInParaLine";

            public const string FootnoteName = "fn";
            public const string FootnoteContentFormat = "<fn id=\"{0}\"/>";

            public const string TextValueFormat = "<text value=\"{0}\"/>";

            public const string VariableTagContent = "<v type=\"{0}\"/>";

            /// <summary>
            /// Every marker built from MarkerTagContentFormat begins with this prefix, so a
            /// StartsWith check on it recognizes a marker placeholder whatever its name.
            /// </summary>
            public const string MarkerTagContentStart = "<mk name=";
            public const string MarkerTagContentFormat = "<mk name=\"{0}\"/>";

            public const string SymbolTagContentFormat = "<symbol value=\"{0}\"/>";

            public const string SymbolDisplayText = "symbol";

            /// <summary>
            /// Table placeholders carry an id in the same way af and fn placeholders do.
            /// </summary>
            public const string TablePlaceholderName = "tbl";
            public const string TablePlaceholderFormat = "<tbl id=\"{0}\"/>";

            /// <summary>
            /// Self-closing form of the condition tag. Its output and
            /// Conditional.ConditionalStartTagContent both begin with "&lt;cns", so a check against
            /// that prefix alone cannot tell them apart.
            /// </summary>
            public const string ConditionalPlaceholderFormat = "<cns condition=\"{0}\"/>";

            /// <summary>
            /// Prefix of every output of CrossReferencePlaceholderFormat, which takes two
            /// arguments: {0} for the name and {1} for the value.
            /// </summary>
            public const string CrossReferenceTagStart = "<xr name=";
            public const string CrossReferencePlaceholderFormat = "<xr name=\"{0}\" value=\"{1}\"/>";

            /// <summary>
            /// The starting-content constant stops before the equals sign, so it matches "&lt;nts
            /// content=" as well as any spacing variant that still begins with "&lt;nts content".
            /// </summary>
            public const string NtsPlaceholderFormat = "<nts content=\"{0}\"/>";
            public const string NtsPlaceholderStartingContent = "<nts content";
        }

        /// <summary>
        /// Opening and closing condition tags, plus the metadata keys that mark where conditional
        /// and unconditional content lies.
        /// </summary>
        public static class Conditional
        {
            /// <summary>
            /// Unlike ConditionalPlaceholderFormat, this produces an open tag, which must be paired
            /// with ConditionalEndTagContent. The closing "&lt;/cns&gt;" does not begin with
            /// "&lt;cns", so the starting-content prefix matches only opening and self-closing
            /// forms.
            /// </summary>
            public const string ConditionalStartTagContent = "<cns condition=\"{0}\">";
            public const string ConditionalStartingTagContent = "<cns";
            public const string ConditionalEndTagContent = "</cns>";
            /// <summary>
            /// Unlike the other keys here, this one ends in an underscore.
            /// </summary>
            public const string ConditionMetaKey = "InCondition_";

            /// <summary>
            /// Four parallel keys: conditional content, unconditional content, and the start and
            /// end markers of a condition, each holding a location value.
            /// </summary>
            public const string ConditionalToCopyLocationMetaKey = "ConditionalToCopyLocation";
            public const string UnconditionalToCopyLocationMetaKey = "UnconditionalToCopyLocation";
            public const string ConditionalStartMarkerToCopyLocationMetaKey = "ConditionalStartMarkerToCopyLocation";
            public const string ConditionalEndMarkerToCopyLocationMetaKey = "ConditionalEndMarkerToCopyLocation";

            /// <summary>
            /// Key that flags content which the parser itself created, as opposed to content read
            /// from the source.
            /// </summary>
            public const string IsAddedByTheParserMetaKey = "AddedByParser";
        }

        /// <summary>
        /// A math equation's full form is kept under a location key and shown as a placeholder
        /// whose display label is "math".
        /// </summary>
        public static class MathEquationsConstants
        {
            public const string MathFullFormLocationMetadataKey = "MathFullFormLocation";

            public const string MathFullFormPlaceholderFormat = "<equation value=\"{0}\"/>";
            public const string MathFullFormPlaceholderDisplayText = "math";

            /// <summary>
            /// Wraps a value as a quoted string parameter; for example, x becomes string["x"].
            /// </summary>
            public const string StringParameterFormat = "string[\"{0}\"]";
        }

        /// <summary>
        /// Attribute names and values for the "cf" formatting tag, whose switches take the values
        /// "on" and "off".
        /// </summary>
        public static class ContentFormatting
        {
            /// <summary>
            /// MetadataPrefix and Nfa share the letters nfa, and NfaTrueValue is the literal string
            /// "true" rather than a bool, so the comparison is done on text.
            /// </summary>
            public const string TagName = "cf";
            public const string MetadataPrefix = "Nfa_";
            public const string FormattingOn = "on";
            public const string FormattingOff = "off";
            public const string Nfa = "nfa";
            public const string NfaTrueValue = "true";

            /// <summary>
            /// Only weight and angle have both an attribute name and a separate metadata key; the
            /// other font properties below have an attribute name only.
            /// </summary>
            public const string FWeightAttribute = "bold";
            public const string FWeightMetadataKey = "FWeight";

            public const string FAngleAttribute = "italic";
            public const string FAngleMetadataKey = "FAngle";

            public const string FTagAttribute = "stylename";

            public const string FSizeAttribute = "size";

            public const string FUnderliningAttribute = "underline";

            public const string FCaseAttribute = "case";

            public const string FStrikeAttribute = "strikethrough";

            /// <summary>
            /// These three position values correspond to FPosition FNormal, FSuperscript and
            /// FSubscript, as used in the quick-tag map.
            /// </summary>
            public const string FPositionAttribute = "position";
            public const string FPositionNormalAttribute = "normalposition";
            public const string FPositionSuperscriptAttribute = "superscript";
            public const string FPositionSubscriptAttribute = "subscript";
            
            /// <summary>
            /// Font color, background color and font family attributes; the yellow-background quick
            /// tag sets the property named by FBackgroundColorAttribute.
            /// </summary>
            public const string FColorAttribute = "fontcolor";
            public const string FBackgroundColorAttribute = "backgroundcolor";
            public const string FFamilyAttribute = "font";

            public const string Language = "language";
        }

        /// <summary>
        /// Pieces for element start and end tags, combined by string concatenation and
        /// string.Format.
        /// </summary>
        public static class Elements
        {
            public const string EndElementStartsAtMetadataKey = "EndElementStartsAt";

            /// <summary>
            /// The {0} slot takes attribute text that already starts with a space. For example,
            /// PositionStartAttribute followed by ValueAttributeFormat filled with "Title" gives
            /// &lt;el position="start" value="Title"/&gt;.
            /// </summary>
            public const string PlaceholderContentFormat = "<el{0}/>";
            public const string EndTagContent = "</el>";

            public const string PositionStartAttribute = " position=\"start\"";
            public const string PositionEndAttribute = " position=\"end\"";
            public const string ValueAttributeFormat = " value=\"{0}\"";

            public const string StartTagDisplayTextFormat = "el {0}";
            public const string EndTagDisplayText = "el";

            /// <summary>
            /// A start placeholder built as shown above begins with this text, while an end
            /// placeholder using PositionEndAttribute does not.
            /// </summary>
            public const string StartPlaceholderShouldStartWith = "<el position=\"start\"";

            /// <summary>
            /// The trailing space means "&lt;el/&gt;", built with an empty argument, and
            /// "&lt;/el&gt;" both fail this prefix test; only tags that carry attributes pass.
            /// </summary>
            public const string StartTagAndPlaceholderShouldStartWith = "<el ";
        }

        /// <summary>
        /// Each ContextData is built from a resource name, a code, a description and a display
        /// color; Color.Empty is used where no color is given.
        /// </summary>
        public static class CustomContextInfos
        {
            /// <summary>
            /// TextLine and ElseIf share Honeydew, so color alone does not distinguish these two
            /// contexts.
            /// </summary>
            public static readonly ContextData TextLine = new ContextData(CustomContextInformation.TextLineName,
                CustomContextInformation.TextLineCode, CustomContextInformation.TextLineDescription, Color.Honeydew);

            /// <summary>
            /// Colors built with Color.FromArgb here use an alpha of 254, one below fully opaque,
            /// with the other three values giving red, green and blue.
            /// </summary>
            public static readonly ContextData Marker = new ContextData(CustomContextInformation.MarkerName,
                CustomContextInformation.MarkerCode, CustomContextInformation.MarkerDescription,
                Color.FromArgb(254, 240, 128, 128));

            /// <summary>
            /// Unlike the fields, this is a factory: every call returns a new ContextData whose
            /// description is the resource format filled with the variable format name under the
            /// invariant culture, so the text does not depend on the current culture.
            /// </summary>
            public static readonly System.Func<string, ContextData> CreateVariableContext = variableFormatName =>
                new ContextData(CustomContextInformation.VariableName, CustomContextInformation.VariableCode,
                    string.Format(CultureInfo.InvariantCulture, CustomContextInformation.VariableDescription,
                        variableFormatName),
                    Color.YellowGreen);

            /// <summary>
            /// Master page, author, subject, web statement and job reference contexts all use
            /// Color.Empty.
            /// </summary>
            public static readonly ContextData MasterPage = new ContextData(CustomContextInformation.MasterPageName,
                CustomContextInformation.MasterPageCode, CustomContextInformation.MasterPageDescription, Color.Empty);

            public static readonly ContextData FileInfo = new ContextData(CustomContextInformation.FileInfoName,
                CustomContextInformation.FileInfoCode, CustomContextInformation.FileInfoDescription, Color.DarkKhaki);

            public static readonly ContextData Author = new ContextData(CustomContextInformation.AuthorName,
                CustomContextInformation.AuthorCode, CustomContextInformation.AuthorDescription, Color.Empty);

            public static readonly ContextData Subject = new ContextData(CustomContextInformation.SubjectName,
                CustomContextInformation.SubjectCode, CustomContextInformation.SubjectDescription, Color.Empty);

            public static readonly ContextData WebStatement = new ContextData(
                CustomContextInformation.WebStatementName, CustomContextInformation.WebStatementCode,
                CustomContextInformation.WebStatementDescription, Color.Empty);

            public static readonly ContextData JobRef = new ContextData(CustomContextInformation.JobRefName,
                CustomContextInformation.JobRefCode, CustomContextInformation.JobRefDescription, Color.Empty);

            /// <summary>
            /// Table body and table title share the same color value.
            /// </summary>
            public static readonly ContextData TableBody = new ContextData(CustomContextInformation.TableBodyName,
                CustomContextInformation.TableBodyCode, CustomContextInformation.TableBodyDescription,
                Color.FromArgb(254, 176, 196, 222));

            public static readonly ContextData TableTitle = new ContextData(CustomContextInformation.TableTitleName,
                CustomContextInformation.TableTitleCode, CustomContextInformation.TableTitleDescription,
                Color.FromArgb(254, 176, 196, 222));

            public static readonly ContextData AutoNumberFormat = new ContextData(CustomContextInformation.AutoNumberName,
                CustomContextInformation.AutoNumberCode, CustomContextInformation.AutoNumberDescription,
                Color.CornflowerBlue);

            public static readonly ContextData ElementDefCatalog = new ContextData(
                CustomContextInformation.ElementDefCatalogName, CustomContextInformation.ElementDefCatalogCode,
                CustomContextInformation.ElementDefCatalogDescription, Color.WhiteSmoke);

            public static readonly ContextData ElementDef = new ContextData(CustomContextInformation.ElementDefName,
                CustomContextInformation.ElementDefCode, CustomContextInformation.ElementDefDescription, Color.White);

            public static readonly ContextData PrefixRules = new ContextData(CustomContextInformation.PrefixRulesName,
                CustomContextInformation.PrefixRulesCode, CustomContextInformation.PrefixRulesDescription,
                Color.Magenta);

            public static readonly ContextData SuffixRules = new ContextData(CustomContextInformation.SuffixRulesName,
                CustomContextInformation.SuffixRulesCode, CustomContextInformation.SuffixRulesDescription,
                Color.SeaShell);

            public static readonly ContextData ContextFormatRule = new ContextData(
                CustomContextInformation.ContextFormatRuleName, CustomContextInformation.ContextFormatRuleCode,
                CustomContextInformation.ContextFormatRuleDescription, Color.SandyBrown);

            public static readonly ContextData If = new ContextData(CustomContextInformation.IfName,
                CustomContextInformation.IfCode, CustomContextInformation.IfDescription, Color.Ivory);

            public static readonly ContextData ElseIf = new ContextData(CustomContextInformation.ElseIfName,
                CustomContextInformation.ElseIfCode, CustomContextInformation.ElseIfDescription, Color.Honeydew);

            public static readonly ContextData Else = new ContextData(CustomContextInformation.ElseName,
                CustomContextInformation.ElseCode, CustomContextInformation.ElseDescription, Color.Pink);

            public static readonly ContextData ElementPrefix = new ContextData(CustomContextInformation.ElementPrefixName,
                CustomContextInformation.ElementPrefixCode, CustomContextInformation.ElementPrefixDescription,
                Color.Gold);

            public static readonly ContextData ElementSuffix = new ContextData(CustomContextInformation.ElementSuffixName,
                CustomContextInformation.ElementSuffixCode, CustomContextInformation.ElementSuffixDescription,
                Color.Goldenrod);

            public static readonly ContextData BannerText = new ContextData(CustomContextInformation.BannerTextName,
                CustomContextInformation.BannerTextCode, CustomContextInformation.BannerTextDescription,
                Color.DarkSeaGreen);

            public static readonly ContextData ElementAttribute = new ContextData(
                CustomContextInformation.ElementAttributeName, CustomContextInformation.ElementAttributeCode,
                CustomContextInformation.ElementAttributeDescription, Color.Tomato);

            public static readonly ContextData HiddenConditionalText = new ContextData(
                CustomContextInformation.HiddenConditionalTextName, CustomContextInformation.HiddenConditionalTextCode,
                CustomContextInformation.HiddenConditionalTextDescription, Color.Empty);

            public static readonly ContextData CrossReferenceContent = new ContextData(
                CustomContextInformation.CrossReferenceContentName, CustomContextInformation.CrossReferenceContentCode,
                CustomContextInformation.CrossReferenceContentDescription, Color.Empty);
            
            public static readonly ContextData ReferenceCollection = new ContextData(
                CustomContextInformation.ReferenceCollectionName, CustomContextInformation.CrossReferenceContentCode,
                CustomContextInformation.ReferenceCollectionDescription, Color.FromArgb(254, 250, 250, 210));

            /// <summary>
            /// Same factory pattern as CreateVariableContext: each call formats the reference name
            /// into a fresh description with the invariant culture.
            /// </summary>
            public static readonly System.Func<string, ContextData> Reference = referenceName => new ContextData(
                CustomContextInformation.ReferenceName, CustomContextInformation.ReferenceCode,
                string.Format(CultureInfo.InvariantCulture, CustomContextInformation.ReferenceDescription, referenceName),
                Color.Empty);
            
            public static readonly ContextData ReferencePage = new ContextData(
                CustomContextInformation.ReferencePageName,
                CustomContextInformation.ReferencePageCode, CustomContextInformation.ReferencePageDescription,
                Color.Cyan);

            public static readonly ContextData ObjectAttribute = new ContextData(
                CustomContextInformation.ObjectAttributeName, CustomContextInformation.ObjectAttributeCode,
                string.Empty, Color.Brown);
        }

        /// <summary>
        /// Start and end templates for text inset tags, with their display texts and a location
        /// key.
        /// </summary>
        public static class TextInsetConstants
        {
            /// <summary>
            /// Filled via string.Format with the reference; the result has a space before "/&gt;",
            /// whereas the end tag below does not, so the two templates differ in spacing.
            /// </summary>
            public const string TextInsetFullTagFormat = "<ti position=\"start\" reference=\"{0}\" />";
            /// <summary>
            /// The display form puts three dots before the inserted reference text.
            /// </summary>
            public const string TextInsetDisplayTextFormat = "ti reference=\"...{0}\"";

            public const string TextInsetEndTagContent = "<ti position=\"end\"/>";
            public const string TextInsetEndTagDisplayText = "ti";

            /// <summary>
            /// Unlike most keys in this file, this name has no MetadataKey suffix, though it is
            /// used in the same way as a key string.
            /// </summary>
            public const string TextInsetStartLocation = "TextInsetStartLocation";
        }
    }
}
