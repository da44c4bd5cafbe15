/*
 * Gives readable names to the attribute names that appear in tag text, as compile-time string
 * constants grouped by topic. Most values are four characters that mix case and sometimes include
 * a digit, while Version, Self, Char and Type hold whole words. When passed to StringHelper
 * methods, these names are matched ordinally, so case counts. AttributeValue and ReplaceAttribute
 * need the name followed by =", while ChangeAttributeValue and RemoveAttribute search for the bare
 * text.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
    internal static class NativeAttributes
    {
        /// <summary>
        /// For a tag such as &lt;e crst="c_Body"&gt;, AttributeValue with this name returns "Body",
        /// since the text up to the first underscore is removed by default.
        /// </summary>
        public const string CharacterStyle = "crst";
        public const string ParagraphStyle = "prst";
        /// <summary>
        /// Unlike most values, this one is a whole word. It is still matched with exact case, so
        /// "domversion" would not be found.
        /// </summary>
        public const string Version = "DOMVersion";
        /// <summary>
        /// FontFamily and Font both hold "font", so either name finds the same attribute. Changing
        /// only one of them makes lookups through the two names differ.
        /// </summary>
        public const string FontFamily = "font";
        public const string FontStyle = "ptfs";
        /// <summary>
        /// Self, Char and Type begin with a capital letter, which lookups must keep.
        /// </summary>
        public const string Self = "Self";
        public const string Char = "Char";
        public const string Type = "Type";
        public const string ContentText = "CtTx";
        public const string Delimiter = "Dlmt";
        public const string IncludeDelimiter = "IncD";
        public const string Name = "pnam";
        /// <summary>
        /// A value such as "U_12" read from this attribute gives 12 through FloatFromAttribute,
        /// which sees the 'U' and parses the text after the underscore.
        /// </summary>
        public const string FontSize = "ptsz";
        public const string Font = "font";
        public const string TextPosition = "posm";
        public const string Capitalizationmode = "capm";
        public const string StrikeThrough = "strk";
        public const string StrikeThroughType = "sttp";
        public const string Underline = "undr";
        public const string UnderlineType = "ultp";
        public const string BaseStyle = "basd";
        public const string Kerning = "pakm";
        public const string PairKerning = "pake";
        public const string Leading = "szld";
        public const string Tracking = "trak";
        public const string Skew = "pskw";
        public const string BaseLineShift = "bshf";
        public const string MinimumLetterSpacing = "lsmi";
        public const string DesiredLetterSpacing = "lsde";
        public const string MaximumLetterSpacing = "lsma";
        public const string HorizontalScale = "phzs";
        public const string VerticalScale = "pvts";
        public const string NextParagraphStart = "pbbp";
        public const string DropCapChars = "dcca";
        public const string DropCapLines = "dcli";
        public const string IndentBRight = "inbr";
        public const string IndentBLeft = "inbl";
        public const string Indent1Line = "infl";
        public const string SpaceAfter = "spaf";
        public const string IndentLRight = "inlr";
        public const string ParagraphAlignment = "paln";
        public const string ColorValue = "clvl";
        public const string ColorSpace = "clsp";
        public const string LineColor = "lncl";
        public const string FillColor = "flcl";
        public const string StoryParent = "strp";
        public const string ItemGeometry = "IGeo";
        public const string TrackChanges = "TCAc";
        public const string PrevTextFrame = "ptxf";
        public const string Ligatures = "ligt";
        public const string StoryOffset = "STof";
        /// <summary>
        /// All values in this group begin with "OT" except FigureStyle ("Ofst"). PositionalForms
        /// ("OTPf") is the only one with a capital third letter, and that letter must be kept as
        /// written.
        /// </summary>
        public const string DiscretionaryLigatures = "OTdl";
        public const string Fractions = "OTfr";
        public const string Ordinal = "OTor";
        public const string Swash = "OTsw";
        public const string TitlingAlternates = "OTti";
        public const string ContextualAlternates = "OTca";
        public const string SlashedZero = "OTzr";
        public const string StylisticSets = "OTss";
        public const string PositionalForms = "OTPf";
        public const string FigureStyle = "Ofst";
        public const string OverlapSwash = "OTol";
        public const string StylisticAlternate = "OTsy";
        public const string JustificationAlternate = "OTja";
        public const string StretchedAlternate = "OTsh";
        public const string BalanceRaggedLines = "bala";
        public const string FillTint = "filt";

        public const string HyphenLadder = "hypl";
        public const string MinBefore = "mibe";
        public const string MinAfter = "miaf";
        public const string Hyphenation = "hyph";
        public const string HyphenCap = "hypc";
        public const string ShortestWord = "swor";
        public const string HyphenZone = "hyzo";
        public const string HyphenWeight = "hypw";
        public const string HyphenateLastWord = "hylw";

        public const string HyphenCF = "hycf";
        public const string SpaceBefore = "spbe";
        /// <summary>
        /// GridAlignment ("jgal") and GridAlignFirstLineOnly ("jga1") differ only in their last
        /// character: the letter l versus the digit 1.
        /// </summary>
        public const string GridAlignment = "jgal";

        public const string TextCompEngine = "ptce";
        public const string GridAlignFirstLineOnly = "jga1";
        public const string NoBreak = "nobk";
        public const string Language = "plng";
        public const string IgnoreOpticalMargin = "igEA";
        public const string NextParagraph = "nxpa";
        public const string KeyBoardShortcut = "kbsc";

        public const string ParagraphCLR = "pclr";

        /// <summary>
        /// RuleBelowColor ("rlbc") and RuleAboveColor ("rlac") differ in a single letter.
        /// </summary>
        public const string RuleBelowColor = "rlbc";
        public const string RulePRBTint = "prbt";
        public const string RulePRBOffset = "pbop";
        public const string RulePRBIntentLeft = "prbl";
        public const string RulePRBIntentRight = "pbir";
        public const string RuleBelowWidth = "rbwd";
        public const string RulePRB2 = "prb2";
        public const string PRBRuleOn = "prbr";
        public const string KeepWithNext = "kwnx";
        public const string KeepFirstNLines = "kfnl";
        public const string KeepLines = "kepl";
        public const string AllRunInStyles = "alrs";

        /// <summary>
        /// DropCaps1 and DropCaps2 hold "dcdm" and "alls", so the digit in the member name does not
        /// appear in the value.
        /// </summary>
        public const string DropCaps1 = "dcdm";
        public const string DropCaps2 = "alls";

        public const string RuleAboveColor = "rlac";
        public const string PRAStroke = "pras";
        public const string PRAOffset = "paof";
        public const string PRAIndentL = "pral";
        /// <summary>
        /// PRAIndentR holds "pair", an ordinary word. ChangeAttributeValue and RemoveAttribute
        /// search for bare text, so they act on the first place these four letters appear anywhere
        /// in the tag, value text included.
        /// </summary>
        public const string PRAIndentR = "pair";
        public const string PRARuleOn = "prar";
        public const string RuleAboveType = "patp";
        public const string RuleAboveGapColor = "ragc";

        public const string ParagraphRulePrak = "prak";
        public const string ParagraphKeepOption = "klnl";
        public const string ParagraphAGraphStyle = "algs";
        public const string ParagraphRulesT = "prat";
        public const string ParagraphRulesRawd = "rawd";
        public const string ParagraphRulesPrao = "prao";
        public const string ParagraphRulesRagt = "ragt";
        public const string ParagraphRulesRago = "rago";
        public const string ParagraphRulesRbgc = "rbgc";
        public const string ParagraphRulesRbg2 = "rbg2";

        public const string CharacterRotation = "crot";

        public const string ParagraphListElement = "bnlt";

        public const string HyperlinkDestination = "hlds";
        /// <summary>
        /// HyperlinkDestinationTextItem ("hTxt") and HyperlinkSourceTextItem ("hsTx") mix case and
        /// share letters in a different order, so each must be written exactly as it stands.
        /// </summary>
        public const string HyperlinkDestinationTextItem = "hTxt";
        public const string HyperlinkSourceTextItem = "hsTx";
        public const string HyperlinkSource = "hlsc";
        public const string HyperlinkDestinationURL = "hURL";

        public const string XRFormat = "xrfm";

        /// <summary>
        /// The four text variable values here begin with "TV", while VariableFormat ("Mdft") does
        /// not.
        /// </summary>
        public const string VariableType = "TVbt";
        public const string VariableTextBefore = "TVtb";
        public const string VariableTextAfter = "TVta";
        public const string VariableFormat = "Mdft";
        public const string TextVariableEquality = "TVeq";

        public const string BulletCharacter = "bnbc";
        /// <summary>
        /// BulletFont ("blfn") and BulletFontStyle ("blft") differ only in their last letter.
        /// </summary>
        public const string BulletFont = "blfn";
        public const string BulletFontStyle = "blft";
        public const string BulletCharacterStyle = "bnbs";
        public const string BulletTranslatableContent = "bnta";

        public const string LayerVisibility = "pvis";
        public const string LayerLocking = "plck";
        public const string ItemLayer = "pilr";

        public const string InstanceList = "InLi";
        public const string TitleName = "tlnm";

        public const string SortOrder = "SOdr";
        public const string TitleStyle = "tlsl";
        /// <summary>
        /// The four index level styles place capital letters at different positions (lOst, lTws,
        /// lThs, lFst), and exact-case matching makes that difference significant.
        /// </summary>
        public const string IndexLevel1Style = "lOst";
        public const string IndexLevel2Style = "lTws";
        public const string IndexLevel3Style = "lThs";
        public const string IndexLevel4Style = "lFst";

        public const string AppliedTOCStyle = "ATOC";

        public const string GoToUrl = "gurl";

        public const string XMLContent = "Xcnt";
        public const string XMLTag = "XMLt";
        public const string PageCount = "PagC";
    }
}
