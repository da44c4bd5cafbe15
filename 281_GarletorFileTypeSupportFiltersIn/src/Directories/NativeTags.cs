/*
 * Holds the literal markers the INX filter works with: opening markers, most of them "<" plus four
 * letters with no closing bracket, and closing markers written out in full as "</name>". A start
 * marker without ">" is a prefix of the opening tag whether or not attributes follow. For example,
 * "<cflo" begins both "<cflo>" and "<cflo a=...>". Most values repeat the first argument of a Tag
 * attribute on TagsEnum; StoryStart here and the Tag on TagsEnum.StoryStart both hold "<cflo".
 * Editing a value in one place leaves the other unchanged, so the two must be kept in step by
 * hand.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
	public static class NativeTags
	{
		/// <summary>
		/// None and Unknown are plain words with no angle bracket, so neither is the prefix of any
		/// element or instruction opening with "&lt;".
		/// </summary>
		public const string None = "none";
		public const string Unknown = "unknown";
		/// <summary>
		/// CDATA and CDATAEND bound a character data section. Only the opening marker has a
		/// matching member on TagsEnum.
		/// </summary>
		public const string CDATA = "<![CDATA[";

		public const string CDATAEND = "]]>";

		/// <summary>
		/// This is a prefix of every "pcnt" opening tag, bare or carrying attributes, so it also
		/// begins ContentStartClosed below.
		/// </summary>
		public const string ContentStart = "<pcnt";

		/// <summary>
		/// This is the exact bare opening tag, with nothing between the name and "&gt;". A tag with
		/// attributes does not begin with it.
		/// </summary>
		public const string ContentStartClosed = "<pcnt>";

		/// <summary>
		/// Like most end markers this one ends with "&gt;", so it equals the whole closing tag
		/// rather than a prefix.
		/// </summary>
		public const string ContentEnd = "</pcnt>";

		public const string StoryStart = "<cflo";

		public const string StoryEnd = "</cflo>";

		public const string TableStart = "<ctbl";

		public const string TableEnd = "</ctbl>";

		public const string CellStart = "<ccel";

		public const string CellEnd = "</ccel>";

		public const string NoteStart = "<Note";

		public const string NoteEnd = "</Note>";

		public const string FootnoteStart = "<FNcl";

		public const string FootnoteEnd = "</FNcl>";

		public const string DocumentStart = "<docu";

		public const string DocumentEnd = "</docu>";

		public const string TextStyleRangeStart = "<txsr";

		public const string TextStyleRangeEnd = "</txsr>";

		public const string CharacterStyleStart = "<csty";

		public const string TextFrameStart = "<txtf";

		public const string TextFrameEnd = "</txtf>";

		/// <summary>
		/// "&lt;?aid" and "&lt;?ACE" open processing instructions, not elements, and neither has an
		/// end marker in this class.
		/// </summary>
		public const string InstructionStart = "<?aid";

		public const string Ace = "<?ACE";

		public const string ParagraphStyleStart = "<psty";

		public const string ChangeStart = "<Chng";

		public const string ChangeEnd = "</Chng>";

		public const string ColorDefinition = "<colr";

		public const string GradientDefinition = "<grad";

		public const string SwatchDefinition = "<swch";

		public const string Tint = "<tint";

		public const string MixedSwatch = "<MxSw";

		public const string StrokeStyleDefinition = "<StSt";

		public const string PageStart = "<page";

		public const string SpreadStart = "<sprd";

		public const string SpreadEnd = "</sprd>";

		public const string MasterSpreadStart = "<mspr";

		public const string MasterSpreadEnd = "</mspr>";

		public const string PolygonStart = "<cpgn";

		public const string PolygonEnd = "</cpgn>";

		public const string Bookmark = "<Bkmk";

		public const string Hyperlink = "<HLOB";

		public const string HyperlinkTextSource = "<HLTs";

		public const string HyperlinkTextDestination = "<HLTd";

		public const string HyperlinkUrlDestination = "<HLUd";

		public const string HyperlinkPageDestination = "<HLPd";

		public const string HyperlinkExternalPageDestination = "<HLEp";

		public const string HyperlinkPageItemSources = "<HLPs";

		public const string XRSource = "<XRSr";

		public const string XRFormat = "<XRFm";

		public const string XRFormatElement = "<xBBk";

		public const string TextVariable = "<SPtv";

		public const string TextVariableEnd = "</SPtv>";

		public const string TextVariableC3 = "<TVc3";

		public const string MetaDataStart = "<cMep";

		public const string MetaDataEnd = "</cMep>";

		public const string Tag = "<tagX";

		public const string XMLElement = "<cXML";

		public const string Layer = "<layr";

		public const string GroupStart = "<grop";

		public const string GroupdEnd = "</grop>";

		public const string TextOnPath = "<cTOP";

		public const string OvalStart = "<covl";

		public const string OvalEnd = "</covl>";

		public const string RectangleStart = "<crec";

		public const string RectangleEnd = "</crec>";

		public const string LineStart = "<glin";

		public const string LineEnd = "</glin>";

		public const string ImageStart = "<imag";

		public const string ImageEnd = "</imag";

		public const string MovieStart = "<Movi";

		public const string SoundStart = "<Sndi";

		public const string PDFStart = "<PDF";

		public const string WMFStart = "<WMF";

		public const string EMFStart = "<EMF";

		public const string ESPStart = "<EPS";

		public const string PictStart = "<PICT";

		public const string IndexOptionsStart = "<cOpt";

		public const string IndexTopicStart = "<cTpc";

		public const string IndexTopicEnd = "</cTpc>";

		public const string IndexPageRefStart = "<PgRf";

		public const string IndexRefStart = "<CRef";

		public const string PageIndexStart = "<pidx";

		public const string PageIndexEnd = "</pidx>";

		public const string Condition = "<ctTg";

		public const string HiddenTextStart = "<hitx";

		public const string HiddenTextEnd = "</hitx>";

		public const string TOCStylesStart = "<cTOC";

		public const string ButtonStart = "<Push";

		public const string ButtonEnd = "</Push>";

		public const string ButtonStateStart = "<APrc";

		public const string ButtonStateEnd = "</APrc>";

		public const string ButtonHyperlinkStart = "<bgur";

        public const string DefaultTextFormatting = "<cTdf";
	}
}
