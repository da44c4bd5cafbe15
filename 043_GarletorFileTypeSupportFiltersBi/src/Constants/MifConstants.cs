/*
 * Gathers the MIF keyword and value strings, grouped by topic into nested static classes, with a
 * few lookup tables: unit suffixes, table paragraph containers, PDF comment regex patterns and
 * hypertext command lists. Most members are const strings, while the arrays, dictionary, set and
 * list are static readonly and are built by their owning class's type initializer before first
 * use. Values have fixed casing and, in places, trailing spaces, and they do not always equal
 * their member names, so tracing by value is more reliable than tracing by name.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants
{
    using System.Collections.Generic;

    internal static class MifConstants
    {
        /// <summary>
        /// Each const holds its text exactly, including case; here the value "MIFFile" differs in
        /// capitals from the member name.
        /// </summary>
        public const string MifFile = "MIFFile";

        public const string ColorCatalog = "ColorCatalog";
        public const string Color = "Color";

        public const string Semicolon = ";";
        /// <summary>
        /// Colon and ColonString hold the same character, the first as a char for char overloads
        /// such as string.Split(char), the second as a string for string APIs.
        /// </summary>
        public const char Colon = ':';
        public const string ColonString = ":";

        public const string Document = "Document";
        public const string PgfCatalog = "PgfCatalog";
        public const string Pgf = "Pgf";
        public const string PgfTag = "PgfTag";
        public const string PgfFont = "PgfFont";
        public const string PgfAutoNum = "PgfAutoNum";
        public const string PgfNumFormat = "PgfNumFormat";

        public const string FontCatalog = "FontCatalog";
        public const string Font = "Font";
        public const string Unique = "Unique";

        public const string Para = "Para";
        public const string ParaLine = "ParaLine";
        public const string TextRectId = "TextRectID";
        public const string String = "String";
        public const string Char = "Char";
        public const string AFrame = "AFrame";
        public const string InlineComponent = "InlineComponent";
        public const string InlineComponentEnd = "InlineComponentEnd";
        public const string BannerTextBegin = "BannerTextBegin";
        public const string BannerTextEnd = "BannerTextEnd";

        public const string AFrames = "AFrames";
        public const string Frame = "Frame";

        public const string TextLine = "TextLine";
        public const string TlOrigin = "TLOrigin";

        public const string TextFlow = "TextFlow";
        public const string TFPostScript = "TFPostScript";
        public const string TextRect = "TextRect";
        public const string ShapeRect = "ShapeRect";
        public const string Id = "ID";
        /// <summary>
        /// The value is "TRNext", not the member name, so searching for the value is the way to
        /// find where this key appears.
        /// </summary>
        public const string NextTextRectangleId = "TRNext";
        public const string MathOrigin = "MathOrigin";

        public const string ObjectAttribute = "ObjectAttribute";
        public const string ObjectAttributeTagAlt = "Alt";
        public const string ObjectAttributeTagActualText = "ActualText";

        /// <summary>
        /// Yes and No are value text; under ordinal equality "yes" or "YES" matches neither.
        /// </summary>
        public const string Yes = "Yes";
        public const string No = "No";

        public const string Key = "Key";
        public const string Value = "Value";

        public const string Tag = "Tag";

        public const string Variable = "Variable";
        public const string VariableFormats = "VariableFormats";
        public const string VariableFormat = "VariableFormat";
        public const string VariableName = "VariableName";
        public const string VariableDef = "VariableDef";

        public const string RubiCompositeBegin = "RubiCompositeBegin";
        public const string RubiCompositeEnd = "RubiCompositeEnd";
        public const string RubiTextBegin = "RubiTextBegin";
        public const string RubiTextEnd = "RubiTextEnd";

        public const string Conditional = "Conditional";
        public const string InCondition = "InCondition";
        /// <summary>
        /// The value is "Math", shorter than the member name; MathFullForm and MathOrigin are
        /// different keys despite sharing that start.
        /// </summary>
        public const string MathContainer = "Math";
        public const string MathFullForm = "MathFullForm";
        public const string Unconditional = "Unconditional";

        /// <summary>
        /// Two condition names stored as full literals; only the final word, DELETED or ADDED,
        /// tells them apart.
        /// </summary>
        public const string TrackChangesDeleted = "FM8_TRACK_CHANGES_DELETED";
        public const string TrackChangesAdded = "FM8_TRACK_CHANGES_ADDED";

        public const string Condition = "Condition";
        public const string CTag = "CTag";
        public const string CColor = "CColor";
        public const string CBackgroundColor = "CBackgroundColor";
        public const string CStyle = "CStyle";
        /// <summary>
        /// Four underline keywords share one array, so a test for underlining has to check
        /// membership in it rather than compare against a single const.
        /// </summary>
        public static readonly string[] CUnderlines = { "CUnderline", "CDoubleUnderline", "CNumericUnderline", "CNumericUnderlineAndChangeBar" };
        /// <summary>
        /// Font names in an array: a lookup such as Contains is a linear scan using ordinal
        /// equality, so "symbol" would not match "Symbol".
        /// </summary>
        public static readonly string[] Symbols = { "Symbol", "Webdings", "Wingdings", "Wingdings 2", "Wingdings 3" };
        public const string CStrike = "CStrike";
        public const string CState = "CState";
        public const string CShown = "CShown";

        public const string BoolCondition = "BoolCond";
        public const string BoolConditionExpression = "BoolCondExpr";
        public const string BoolConditionState = "BoolCondState";

        public const string Active = "Active";

        public const string TextInset = "TextInset";
        public const string TextInsetEnd = "TextInsetEnd";
        public const string TiSrcFile = "TiSrcFile";
       
        internal static class UnitAttributes
        {
            public const string Units = "Units";
            public const string Uin = "Uin";
            /// <summary>
            /// Keys use the default case-sensitive comparer, so "UCM" is absent; the indexer throws
            /// KeyNotFoundException on a missing key, while TryGetValue returns false. Most
            /// suffixes begin with a space, so "2.5" plus the "Ucm" suffix gives "2.5 cm", whereas
            /// Uin maps to a bare double quote placed directly after the number. The Uin key reuses
            /// the const above, so the two cannot drift apart.
            /// </summary>
            internal static readonly Dictionary<string, string> UnitNameToSuffixMapping = new Dictionary<string, string>()
            {
                {"Ucm", " cm"},
                {"Umm", " mm"},
                {Uin, "\""},
                {"Upica", " pc"},
                {"Upt", " pt"},
                {"Udd", " dd"},
                {"Ucc", " cc"},
                {"Upx", " px"}
            };
        }

        internal static class Tables
        {
            public const string Tbl = "Tbl";
            public const string Row = "Row";
            public const string TblId = "TblID";
            
            public const string TblTitle = "TblTitle";
            /// <summary>
            /// Holds "TblH", shorter than the member name.
            /// </summary>
            public const string TblHeader = "TblH";
            public const string TblBody = "TblBody";
            
            public const string ATbl = "ATbl";
            public const string TableColumn = "TableColumn";
            public const string Cell = "Cell";
            public const string TblFormat = "TblFormat";
            public const string TblTag = "TblTag";
            public const string TblAlignment = "TblAlignment";
            public const string TblDir = "TblDir";

            /// <summary>
            /// Default comparer, so Contains is an exact, case-sensitive hash lookup: "TblColumnH"
            /// is found, "tblcolumnh" is not.
            /// </summary>
            public static readonly HashSet<string> PgfContainersInTableFormat = new HashSet<string>
            {
                "TblTitlePgf1",
                "TblColumnH",
                "TblColumnBody",
                "TblColumnF"
            };
        }

        /// <summary>
        /// Declared public but nested in an internal class, so the outer class limits its reach.
        /// </summary>
        public static class Elements
        {
            public const string ElementBegin = "ElementBegin";
            public const string ElementEnd = "ElementEnd";

            public const string ETag = "ETag";
            public const string PrefixEnd = "PrefixEnd";
            public const string SuffixBegin = "SuffixBegin";

            public const string Element = "Element";

            public const string Attributes = "Attributes";
            public const string Attribute = "Attribute";
            public const string AttrName = "AttrName";
            public const string AttrValue = "AttrValue";

            /// <summary>
            /// Built from the consts above instead of repeated literals, so changing one value
            /// updates this set too; the IReadOnlyCollection type exposes only Count and
            /// enumeration. It holds five entries, and a Contains check over it is linear and
            /// case-sensitive.
            /// </summary>
            public static readonly IReadOnlyCollection<string> EntitiesThatBreakPrefixOrSuffixRegion =
                new[] { ElementBegin, ElementEnd, PrefixEnd, SuffixBegin, Element };
        }

        internal static class Markers
        {
            public const string Marker = "Marker";
            public const string MType = "MType";
            public const string MTypeName = "MTypeName";
            public const string MText = "MText";

            /// <summary>
            /// Marker type values are kept as strings, so they compare as text: "2" and "02" are
            /// different values.
            /// </summary>
            public const string IndexEntryMarkerType = "2";
            public const string Index = "Index";

            public const string Comment = "Comment";

            public const string ConditionalMarkerType = "10";

            public const string CrossReferenceMarkerType = "9";

            public static class PdfComment
            {
                public const string MarkerType = "3";
                /// <summary>
                /// Matches a sticky-note line with no "Note : " part; its last lazy group runs to
                /// the end, and because it defines no "comment" group, looking up MatchGroup on its
                /// match gives a group whose Success is false.
                /// </summary>
                public const string EmptyStickyNotePattern = @"^FM_PDF_Comment: \sSticky Note\s\s(.+?)\s(.+?)$";
                /// <summary>
                /// Name of the capture group that every entry in Patterns defines with
                /// (?&lt;comment&gt;...); renaming one without the other leaves the group unfound.
                /// </summary>
                public const string MatchGroup = "comment";
                /// <summary>
                /// Each pattern needs whitespace after "FM_PDF_Comment: ", then the kind word, two
                /// lazy groups split by whitespace, "Note : " and one more whitespace. Example:
                /// "FM_PDF_Comment:  Sticky Note  a b Note :  hello" matches the first pattern with
                /// comment "hello". In the other three the comment group is lazy and stops before a
                /// trailer such as " Highlighted text :", whose remainder .* swallows.
                /// </summary>
                public static readonly List<string> Patterns = new List<string>
                {
                    @"^FM_PDF_Comment: \sSticky Note\s\s(.+?)\s(.+?)\sNote : \s(?<comment>.*)$",
                    @"^FM_PDF_Comment: \sHighlight\s(.+?)\s(.+?)\sNote : \s(?<comment>.*?)\sHighlighted text :.*$",
                    @"^FM_PDF_Comment: \sDelete\s(.+?)\s(.+?)\sNote : \s(?<comment>.*?)\sDeleted text :.*$",
                    @"^FM_PDF_Comment: \sUnderline\s(.+?)\s(.+?)\sNote : \s(?<comment>.*?)\sUnderlined text :.*$"
                };
            }

            public static class HyperText
            {
                public const string MarkerType = "8";
                /// <summary>
                /// These three end with a space that is part of the value, so "popup" without it is
                /// a different string.
                /// </summary>
                public const string AlertWithTitle = "alerttitle ";
                public const string Message = "message ";
                public const string Popup = "popup ";
                /// <summary>
                /// Nine entries; "quit" has no trailing space and is a prefix of "quitall", which
                /// comes first here, so a caller stopping at the first StartsWith hit sees
                /// "quitall" before "quit". Likewise "message URL " also starts with the Message
                /// const above.
                /// </summary>
                public static readonly string[] SimpleCommands = new string[]
                {
                    "alert ",
                    "previouspage",
                    "nextpage",
                    "opennew ",
                    "matrix ",
                    "quitall",
                    "quit",
                    "exit",
                    "message URL "
                };

                /// <summary>
                /// Trailing spaces keep "gotolink " from being a prefix of "gotolinkfitwin " and
                /// "previouslink " from being a prefix of "previouslinkfitwin ", so under
                /// StartsWith those pairs do not overlap.
                /// </summary>
                public static readonly string[] ComplexCommands = new string[]
                {
                    "gotolinkfitwin ",
                    "newlink ",
                    "gotopage ",
                    "openlink ",
                    "previouslinkfitwin ",
                    "previouslink ",
                    "gotolink ",
                    "gotopage ",
                    "openpage "
                };

                /// <summary>
                /// Twelve upper-case names; "SW_SHOW" is a prefix of several others such as
                /// "SW_SHOWNORMAL", so a StartsWith test can hit more than one entry, while exact
                /// equality cannot.
                /// </summary>
                public static readonly string[] WindowStates = new string[]
                {
                    "SW_HIDE",
                    "SW_MAXIMIZE",
                    "SW_MINIMIZE",
                    "SW_RESTORE",
                    "SW_SHOW",
                    "SW_SHOWDEFAULT",
                    "SW_SHOWMAXIMIZED",
                    "SW_SHOWMINIMIZED",
                    "SW_SHOWMINNOACTIVE",
                    "SW_SHOWNA",
                    "SW_SHOWNOACTIVATE",
                    "SW_SHOWNORMAL"
                };

                /// <summary>
                /// Four entries, each ending with a space; the comma after the last is legal C# and
                /// adds no element.
                /// </summary>
                public static readonly string[] IgnoredCommands = new string[]
                {
                    "openObjectId ",
                    "gotoObjectId ",
                    "gotoObjectIdFitWin ",
                    "multimedia ",
                };
            }
        }

        internal static class ColorAttributes
        {
            public const string ColorTag = "ColorTag";

            /// <summary>
            /// Four keys, one per CMYK component, each prefixed with "Color" like ColorTag.
            /// </summary>
            public const string ColorCyan = "ColorCyan";
            public const string ColorMagenta = "ColorMagenta";
            public const string ColorYellow = "ColorYellow";
            public const string ColorBlack = "ColorBlack";
        }

        public static class CrossReference
        {
            public const string Xref = "XRef";
            public const string XRefEnd = "XRefEnd";
            public const string XRefName = "XRefName";
            public const string XRefSrcFile = "XRefSrcFile";
            public const string XRefFormats = "XRefFormats";
            public const string XRefFormat = "XRefFormat";
            public const string XRefDef = "XRefDef";
        }

        public static class ElementDefinitions
        {
            public const string ElementDefCatalog = "ElementDefCatalog";

            public const string ElementDef = "ElementDef";

            public const string EdPrefixRules = "EDPrefixRules";
            public const string EdSuffixRules = "EDSuffixRules";
            public const string ContextFormatRule = "ContextFormatRule";
            public const string If = "If";
            /// <summary>
            /// If, ElseIf and Else are separate keys; "Else" is a prefix of "ElseIf", so only exact
            /// comparison keeps them apart.
            /// </summary>
            public const string ElseIf = "ElseIf";
            public const string Else = "Else";

            public const string ElementPrefix = "ElementPrefix";
            public const string ElementSuffix = "ElementSuffix";
            public const string EdBannerText = "EDBannerText";

            public const string EdTag = "EDTag";
            public const string EdAttrDefinitions = "EDAttrDefinitions";
            public const string EdAttrDef = "EDAttrDef";

            public const string EdAttrName = "EDAttrName";
            public const string EdAttrType = "EDAttrType";

            public const string FAttrString = "FAttrString";

            public const string FAttrStrings = "FAttrStrings";
        }

        internal static class FileInfo
        {
            public const string PdfDocInfo = "PDFDocInfo";
            public const string DocFileInfo = "DocFileInfo";
            /// <summary>
            /// A whole comment line rather than a keyword: it starts with "# " and contains spaces,
            /// so it matches only the complete text, including the space after "#".
            /// </summary>
            public const string EndOfDocFileInfoComment = "# end of DocFileInfo";
            public const string Author = "Author";
            public const string Title = "Title";
            public const string Subject = "Subject";
            public const string Keywords = "Keywords";
            public const string Copyright = "Copyright";
            public const string WebStatement = "WebStatement";
            public const string JobRef = "JobRef";
        }

        internal static class FontAttributes
        {
            public const string FTag = "FTag";
            public const string FWeight = "FWeight";

            public const string FAngle = "FAngle";

            public const string FSize = "FSize";

            public const string FUnderlining = "FUnderlining";

            public const string FStrike = "FStrike";

            public const string FPosition = "FPosition";

            public const string FCase = "FCase";
            public const string FCaseValueAsTyped = "FAsTyped";
            public const string FCaseValueSmallCaps = "FSmallCaps";

            public const string FColor = "FColor";
            public const string FBackgroundColor = "FBackgroundColor";

            public const string YellowColorValue = "Yellow";

            public const string FSeparation = "FSeparation";

            public const string FFamily = "FFamily";
            public const string FPlatformName = "FPlatformName";
            public const string FLanguage = "FLanguage";
            public const string FStretch = "FStretch";
            public const string FChangeBar = "FChangeBar";

            public const string FPairKern = "FPairKern";

            /// <summary>
            /// Values are upper case "FDX", "FDY" and "FDW" while the member names are mixed case,
            /// so search by value when tracing them.
            /// </summary>
            public const string Fdx = "FDX";
            public const string Fdy = "FDY";
            public const string Fdw = "FDW";

            public const string ReviewerName = "ReviewerName";
            public const string ReviewTimeInfo = "ReviewTimeInfo";
        }

        internal static class LanguageUpdate
        {
            /// <summary>
            /// NoLanguage is value text; the four keys after it differ only in prefix, so code that
            /// covers all of them has to name each one.
            /// </summary>
            public const string NoLanguage = "NoLanguage";

            public const string PgfLanguage = "PgfLanguage";
            public const string DLanguage = "DLanguage";
            public const string TlLanguage = "TLLanguage";
            public const string DiLanguage = "DiLanguage";
        }

        internal static class Notes
        {
            public const string NotesName = "Notes";
            public const string FNote = "FNote";
        }

        internal static class Page
        {
            public const string PageName = "Page";
            public const string PageTag = "PageTag";
            public const string PageType = "PageType";
            /// <summary>
            /// Six page type values follow PageType: BodyPage, HiddenPage, three master page kinds
            /// and ReferencePage.
            /// </summary>
            public const string BodyPage = "BodyPage";
            public const string HiddenPage = "HiddenPage";
            public const string RightMasterPage = "RightMasterPage";
            public const string LeftMasterPage = "LeftMasterPage";
            public const string OtherMasterPage = "OtherMasterPage";
            public const string ReferencePage = "ReferencePage";
        }

        internal static class TextDirection
        {
            public const string DocDir = "DocDir";

            public const string Rtl = "RTL";
            public const string Ltr = "LTR";

            public const string PgfDir = "PgfDir";
            public const string InheritRtl = "INHERITRTL";
            public const string InheritLtr = "INHERITLTR";

            public const string PgfAlignment = "PgfAlignment";
            public const string Left = "Left";
            public const string Right = "Right";

            public const string FlowDir = "FlowDir";
            /// <summary>
            /// Lower-case "inherit", unlike INHERITRTL and INHERITLTR above, so a case-sensitive
            /// comparison treats "Inherit" or "INHERIT" as different values.
            /// </summary>
            public const string Inherit = "inherit";

            public const string TlDirection = "TLDirection";

            public const string AnchorDirection = "AnchorDirection";

            public const string ElemDir = "ElemDir";

            public const string TSType = "TSType";
        }
    }
}
