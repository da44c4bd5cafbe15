using System;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    public static class IdmlConstants
    {
        public const String FILE_TYPE_DEFINITION_ID = "IDML v 1.0.0.0";
        public const String CONTEXT_LIST_NAME = "Items";
        public const String REF_LIST_NAME = "RefItems";
        public const String ANCHORED_PAGEITEMS_LIST_NAME = "AnchoredPageItems";
        public const String CONTEXT_HYPERLINKURLDESTINATION = "HyperlinkURLDestination";
        public const string CONTEXT_HYPERLINKSOURCE = "Hyperlink";
        public const string CONTEXT_TEXTVARIABLE                = "TextVariable";
        public const string CONTEXT_SECTION                     = "Section";
        public const string HYP_DESTINATIONPAGE                 = "DESTINATIONPAGE";
        public const string ATTR_VAL_NONE                       = "n";
        public const string ATTR_LOCALIZED                      = "localized";

        public const String ATTR_PARAGRAPH_STYLE = "ParagraphStyle";
        public const String ATTR_CHARACTER_STYLE = "CharacterStyle";
        public const String IS_IN_PARA = "IsInsidePara";

        public const String PARAGRAPH_STYLE_TAG = "paragraphstyle";
        public const String BULLET_NUMBER_TAG = "bulletnumber";
        public const String B_NUMBER_CONTEXT = "Number Format";
        public const String B_BULLET_CONTEXT = "Bullet Format";
        public const String B_BULLET_SPCLCHAR = "char";
        public const String B_BULLET_ATTR = "name";
        public const String CHAR_TAG = "char";
        public const String B_BULLETSTEXTAFTER = "BulletsTextAfter";
        public const String B_NUMBERINGEXPRESSION = "NumberingExpression";
        public const String B_BULLETMARK = "^t";
        public const String B_NUMBERMARK = "^#.^t";
        public const string TOCTITLE_TAG = "toctitle";

        public const string FILE_INFO_TAG = "fileinfo";
        public const string FILE_INFO_DESC_TAG = "description";
        public const string FILE_INFO_ITEM_TAG = "listitem";
        public const string FILE_INFO_RIGHT_TAG = "rights";
        public const string FILE_INFO_ORIGIN_TAG = "origin";
        public const string FILE_INFO_DICOM_TAG = "dicom";
        public const string FILE_INFO_DYNAMICMEDIA_TAG = "dynamicmedia";
        public const string FILE_INFO_IPTC_TAG = "iptc";
        public const string FILE_INFO_IPTC_CONTACT_TAG = "iptccontact";
        public const string FILE_INFO_IPTC_IMAGE_TAG = "iptcimage";
        public const string FILE_INFO_IPTC_CONTENT_TAG = "iptccontent";

        public const String STORY_TAG                  = "story";
        public const string StoryEndTag                = "</story>";
        public const string DOCUMENT_TAG = "document";
        public const string ParagraphTag               = "P";
        public const string BREAK_TAG                  = "br";

        public const string BreakPlaceholder = "<br/>";
        
        public const string BUTTON_TAG                      = "button";
        public const string GROUP_TAG                       = "group";
        public const string RECTANGLE_TAG = "rectangle";
        public const string POLYGON_TAG = "polygon";
        public const string OVAL_TAG = "oval";
        public const string TEXTFRAME_TAG = "textframe";
        public const string GRAPHICLINE_TAG = "graphicline";
        public const string FORMFIELD_TAG = "formfield";
        public const string MULTISTATEOBJECT_TAG = "MultiStateObject";
        public const string STATE_TAG = "State";

        public const String PARAGRAPHBREAKTYPE             = "ParagraphBreakType";
        public const String PARAGRAPHBREAKATTR             = "ParagraphBreakType=\"";

        public const string ID = "id=\"";
        public const string NAME = "name=\"";
        public const string TYPE = "type";
        public const string CHARSTYLERANGE_TAG          = "cf";
        public const string CROSSREFERENCE_TAG = "xr";
        public const string CROSSREFERENCE_TYPE = "type=\"";
        public const string VALUE = "value=\"";
        public const string HYPERLINK_TAG               = "hyperlink";
        public const string BUTTON_URL_TAG              = "buttonurl";

        public const String DATAMERGE_TAG = "dm";
        public const string ANCHOR_TAG = "hypdst";
        public const string BOOKMARK_TAG = "bkmk";
        public const string HYPERLINK_DEST_ID = "HypDestId";

        public const string VARIABLE_TEXT_BEFORE_TAG    = "txtbefore";
        public const string VARIABLE_TEXT_AFTER_TAG     = "txtafter";
        public const string VARIABLE_REF_TAG            = "v";
        public const string Table_REF_TAG = "tblref";
        public const string Table_Tag                   = "TBL";

        public const string NOTE_REF_TAG                = "noteref";
        public const string NOTE_TAG                    = "N";

        public const string SECTION_TAG                 = "sections";
        public const string SECTION_PREFIX_TAG          = "prefix";

        public const string FOOTNOTE_REF_TAG            = "fn";
        public const string FOOTNOTE_TAG                = "FN";
        public const string ENDNOTE_RANGE_TAG           = "enr";
        public const string ENDNOTE_REF_TAG             = "en";
        public const string ENDNOTE_TAG                 = "EN";
        public const string XML_ELEMENT_TAG             = "element";
        public const String CROSSREF_FORMAT_BLOCK_TAG   = "format";

        public const string ANCHOR_TYPE = "anchor";

        public const string HDN_COND_TEXT_REF_TAG = "hcns";
        public const String ANCHOR_FRAME_REF_TAG = "anchorref";

        public const string XmlAttributeTag       = "XmlAttribute";
        public const string XmlCommentTag         = "XmlComment";
        public const string PARAGRAPH_DESTINATION_TAG   = "pardst";
        public const string SECTION_MARKER_TAG          = "Section Marker";
        public const string RIGHT_INDENT_TAG            = "Right Indent";
        public const string INDENT_TAG                  = "Indent";
        public const string END_NESTED_STYLE_TAG        = "End Nested Style";
        public const string START_ENDNOTE_FOOTNOTE_REF_TAG = "Endnote/Footnote Reference";
        public const string AUTO_PAGE_NUMBER_TAG        = "Auto Page Number";


        public const string DISPLAY_TEXT_SECTION_MARKER = "sectmrk";
        public const string DISPLAY_TEXT_RIGHT_INDENT   = "rightindent";
        public const string DISPLAY_TEXT_INDENT         = "indent";
        public const string DISPLAY_TEXT_END_NESTED_STYLE = "endnestedstyle";
        public const string DISPLAY_TEXT_ENDNOTE_FOOTNOTE_REF = "endnote/footnote reference";
        public const string DISPLAY_TEXT_AUTO_PAGE_NUMBER = "autopagenumber";

        public const string EM_DASH_TAG                = "Em Dash";
        public const string EN_DASH_TAG                = "En Dash";
        public const string DISPLAY_TEXT_EM_DASH       = "mdash";
        public const string DISPLAY_TEXT_EN_DASH       = "ndash";

        public const string NON_BREAK_HYPHEN_TAG       = "Non Breaking Hyphen";
        public const string DISPLAY_TEXT_NON_BREAK_HYPHEN  = "nobreak";
        public const string INSERT_TAG_NAME                = "char";

        public const string FORCED_LINEBREAK_TAG           = "fb";
        public const string DISC_LINEBREAK_TAG             = "dbr";
        public const string DISC_HYPHEN_TAG                = "Discretionary Hyphen";
        public const string DISPLAY_TEXT_DISC_HYPHEN       = "dischyphen";

        public const string SPREAD_NODENAME                = "Spread";
        public const string MASTERSPREAD_NODENAME          = "MasterSpread";

        public const string BREAK_PLACEHOLDER_FORMAT                = "<{0}/>";
        public const string BREAK_PLACEHOLDER_FORMAT_WITHATTR       = "<{0}{1}/>";
        public const string CROSSREFERENCE_PLACEHOLDER_FORMAT       = "<{0}\"/>";

        public const string PLACEHOLDER_FORMATWITHATTR              = "<{0}{1}/>";
        public const string PLACEHOLDER_FORMAT                      = "<{0}\"/>";
        public const string PLACEHOLDER_FORMAT_WITHOUT_ATTR         = "<{0}/>";

        public const string PARAGRAPH_DESTINATION_PLACEHOLDER_FORMAT = "<{0}\"/>";

        public const string CHARSTYLESTARTTAG_FORMAT                = "<{0}>";
        public const string STARTTAG_FORMAT                         = "<{0}>";
        public const string STARTTAGWITHATTRIBUTES_FORMAT           = "<{0}{1}>";
        public const string STORYSTARTTAG_FORMAT                    = "<{0} id=\"{1}\"{2}>";
        public const string STRUCTURESTARTTAG_FORMAT                = "<{0} id=\"{1}\"{2}{3}{4}>";
        public const string BUTTONURLTAG_FORMAT                     = "<{0} id=\"{1}\"{2}/>";
        public const string TAGWITHATTRIBUTE_FORMAT                 = "<{0}{1}>";
        public const string TAGENDWITHATTRIBUTE_FORMAT              = "</{0}{1}>";
        public const string INSERT_TAG_FORMAT                       = "<char name=\"{0}\"/>";
        public const string INSERT_TAG_WEBDINGS_FORMAT              = "<symbol font=\"{0}\" value=\"{1}\"/>";
        public const string ATTR_SEPARATOR = "=\"";
        public const string ATTR_SLASH = "/";
        public const string ATTR_SPACE = "\" ";
        public const string ATTRIB_ID                           = "id";
        public const string ATTRIB_NAME                         = "name";
        public const string ATTRIB_TYPE                         = "type";
        public const string ATTRIB_VALUE                        = "value";
        public const string ATTRIB_ALTERNATIVE_TEXT             = "alternativeText";
        public const string ATTRIB_DESCRIPTION                  = "description";
        public const string ATTRIB_DESCRIPTION_CAPITALIZED      = "Description";
        public const string ATTRIB_HYP_POSITION                 = "position";
        public const string ATTRIB_POSITION_START               = "start";
        public const string ATTRIB_POSITION_END                 = "end";
        public const string ATTRIB_PARASTYLE                    = "parastyle";
        public const string ACE_TAG_FORMAT                      = "<ace value=\"{0}\"/>";
        public const string EMOJI_DISPLAY_TEXT                  = "emoji";
        public const string OLD_EMOJI_DISPLAY_TEXT              = "<E/>";
        public const string ENDTAG_FORMAT                       = "</{0}>";

        public const string CfStart = "<cf>";
        public const string CfEnd = "</cf>";

        public const string DISP_TEXT_CONDITIONAL_TEXT = "cns";
        public const string ATTRIB_UNIQUE_ID = "uniqueid";
        public const string ATTRIB_SPREAD_ID = "spreadid";
        public const string ATTRIB_APPLIEDPARAGRAPHSTYLE = "AppliedParagraphStyle";
        public const string ATTRIB_CHAR_NODE = "charstyle_node";
        public const string ATTRIB_NODE = "node";
        public const string ATTRIB_READFROMDESIGN = "readfromdesignmap";
        public const string ATTRIB_CHARSTYLE_NODE = "node";
        public const string ATTRIB_PROPERTY_NODE = "property";
        public const string ATTRIB_CROSSREFERENCE_NODE = "crossrefnode";
        public const string ATTRIB_PARAGRAPHDESTINATION_NODE = "paradstnode";

        public const string ATTRIB_VISIBLE = "visible";
        public const string ATTRIB_VISIBLE_CAPITALIZED = "Visible";
        public const string ATTRIB_APPLIEDCONDITIONS = "AppliedConditions";
        public const string ATTRIB_CONDITIONS = "conditions";
        public const string ATTRIB_APPLIEDCHARACTERSTYLE = "AppliedCharacterStyle";

        // Tags
        public const string TAG_OPEN                = "<";
        public const string TAG_CLOSE               = ">";
        public const string EMPTY_TAG_CLOSE         = "/>";
        public const string TAG_PAIRCLOSE           = "</";
        public const string PLACEHOLDER_TAG_CLOSE   = "/>";
        public const string PLACEHOLDER_TAG_CLOSE_ENTITY   = "/";
        public const string TAGWITHUNIQUEID_FORMAT = "<{0} uniqueid=\"{1}\">";

        public const string SEGMENT_PLACEHOLDER_FORMAT = "<segment id=\"{0}\"/>";
        public const string AttribFormat = " {0}=\"{1}\"";

        public const string CONTENT_START_TAG        = "<Content>";
        public const string CONTENTS_START_TAG       = "<Contents type=\"string\">";
        public const string CONTENTS_END_TAG         = "</Contents>";
        public const string CONTENT_END_TAG          = "</Content>";
        public const string CONTENTS_WITHOUT_ATTRIBUTES_START_TAG = "<Contents>";
        public const string CONTENTS_WITHOUT_ATTRIBUTES_END_TAG = "</Contents>";

        public const string CONTENT_EXPRESSION      = "Content";
        public const string TAG_SEGMENT_DISP_TEXT   = "segment";
        
        // special characters and corresponding quoted character entities
        public const string HTML_SPC_AMPER          = "&";
        public const string XML_UNDERS_AMPER        = "&amp;";
        public const string HTML_SPC_GRTHN          = ">";
        public const string XML_UNDERS_GRTHN        = "&gt;";
        public const string HTML_SPC_LESSTHN        = "<";
        public const string XML_UNDERS_LESSTHN      = "&lt;";
        public const string HTML_SPC_QUOT           = "\"";
        public const string XML_UNDERS_QUOT         = "&quot;";
        public const string HTML_SPC_TAB            = "\t";
        public const string XML_UNDERS_TAB          = "&#x9;";
        public const string CONDITION_PREFIX        = "Condition/";
        public const string ESCAPE_SPACE_CHAR       = "%20";
        public const string ESCAPE_PERCENT_CHAR     = "%25";
        public const string ESCAPE_COLAN_CHAR       = "%253a";
        public const string ESCAPE_COLAN_CHARACTER  = "%3a";
        public const string ESCAPE_AT_CHAR          = "%40";
        public const string AT_STRING               = "@";
        public const string SPACE_STRING            = " ";
        public const string PERCENT_STRING          = "%";
        public const string COLAN_STRING            = ":";
        public const string HYPHEN_CHAR             = "-";
        public const char   SPACE_CHAR              = ' ';
        public const string CELL_TEXT               = "cell";
        public const string Tag_TableCell           = "TC";
        public const string PARAGRAPH_TEXT          = "EmptyParagraph";
        
        // xml tags
        public const string XML_BREAK_STANDALONE_TAG = "<Br/>";
        public const string XML_PARASTYLERANGE_OPEN_TAG = "<ParagraphStyleRange";
        public const string XML_PARASTYLERANGE_CLOSE_TAG = "</ParagraphStyleRange>";
        public const string XML_CHARSTYLERANGE_OPEN_TAG = "<CharacterStyleRange";
        public const string XML_CHARSTYLERANGE_CLOSE_TAG = "</CharacterStyleRange>";

        public const string XML_TABLE_CLOSE_TAG = "</Table>";
        public const string XML_TABLE_CELL_CLOSE_TAG = "</Cell>";

        public const string XML_NOTE_CLOSE_TAG = "</Note>";
        public const string XML_FOOTNOTE_CLOSE_TAG = "</Footnote>";
        public const string CROSSREFERENCE_CLOSE_TAG = "</CrossReferenceSource>";
        public const string XML_HYPERLINKTEXTSOURCE_CLOSE_TAG = "</HyperlinkTextSource>";
        public const string XML_ELEMENT_CLOSE_TAG = "</XMLElement>";
        public const string XML_HIDDEN_TEXT_CLOSE_TAG = "</HiddenText>";

        public const string DOCUMENT_OPEN_TAG = "<document>";
        public const string DOCUMENT_CLOSE_TAG = "</document>";
        public const string CELL_OPEN_TAG = "<cell";

        public const string HYPERLINKLIMMITER = "HF";
        public const string INSERT_TAG_REGULAR_EXP = "<char name=\".*\"/>";

        public const string CDATA_START_TAG                       = "<![CDATA[";
        public const string CDATA_END_TAG                         = "]]>";
        public const string ATTRIB_APPLIEDLANGUAGE                = "AppliedLanguage";
        public const string ATTRIB_COMPOSER                       = "Composer";
        public const string ATTRIB_JUSTIFICATION                  = "Justification";
        public const string ATTRIB_BULLETSANDNUMBERINGLISTTYPE    = "BulletsAndNumberingListType";
        public const string ATTRIB_SELF                           = "Self";
        public const string PHY_ATTRIB_NAME                       = "Name";
        public const string ATTRIB_SPACE                          = "Space";
        public const string ATTRIB_COLORVALUE                     = "ColorValue";
        public const string ATTRIB_FILL_COLOR                     = "FillColor";
        public const string FONT_COLOR                            = "FontColor";
        public const string ATTRIB_FONT_STYLE                     = "FontStyle";
        public const string ATTRIB_FONT_SIZE                      = "PointSize";
        public const string ATTRIB_UNDERLINE                      = "Underline";
        public const string ATTRIB_POSITION                       = "Position";
        public const string ATTRIB_STRIKE_THRU                    = "StrikeThru";
        public const string ATTRIB_CAPITALIZATION                 = "Capitalization";
        public const string ATTRIB_VAL_NORMAL                     = "Normal";
        public const string ATTRIB_VAL_TRUE                       = "true";
        public const string ATTRIB_VAL_FALSE                      = "false";
        public const string ATTRIB_VAL_SPACE_CMYK                 = "CMYK";
        public const string ATTRIB_VAL_SPACE_RGB                  = "RGB";
        public const string ATTRIB_VAL_SPACE_LAB                  = "LAB";
        public const string ATTRIB_VAL_FONTSTYLE_ROMAN            = "Roman";
        public const string ATTRIB_VAL_FONTSTYLE_REGULAR          = "Regular";
        public const string ATTRIB_VAL_FONTSTYLE_BOLD             = "Bold";
        public const string ATTRIB_VAL_FONTSTYLE_ITALIC           = "Italic";
        public const string ATTRIB_VAL_FONTSTYLE_BOLDITALIC       = "Bold Italic";
        public const string ATTRIB_VAL_POSITION_SUBSCRIPT         = "Subscript";
        public const string ATTRIB_VAL_POSITION_SUPERSCRIPT       = "Superscript";
        public const string ATTRIB_VAL_CAPITALIZATION_ALLCAPS     = "AllCaps";
        public const string ATTRIB_VAL_CAPITALIZATION_SMALLCAPS   = "SmallCaps";
        public const string ATTRIB_VAL_CAPITALIZATION_CAPSTOSMALL = "CapToSmallCap";
        public const string COLOR_RED                             = "Red";
        public const string COLOR_GREEN                           = "Green";
        public const string COLOR_BLUE                            = "Blue";
        public const string ATTRIB_STYLE                          = "style";
        public const string ATTRIB_TITLESTYLE                     = "TitleStyle";
        public const string ATTRIB_TITLE                          = "Title";
        public const string ATTRIB_CUSTOM_ALT_TEXT                = "CustomAltText";
        public const string DefaultUrlValue                       = "$$$/Dialog/Behaviors/GoToView/DefaultURL";
        public const string DefaultAlternativeTextValue           = "$ID/";
        public const string ELEMENT_PROPERTIES                    = "Properties";
        public const string ELEMENT_BASEDON                       = "BasedOn";
        public const string ELEMENT_APPLIED_FONT                  = "AppliedFont";
        public const string ELEMENT_APPLIED_LEAD                  = "Leading";
        public const string ELEMENT_CATALOG_LINK_DATA             = "CatalogLinkData";
        public const string ELEMENT_CUSTOM_GLYPH                  = "CustomGlyph";
        public const string HyperlinkMail                         = "mailto:";
        public const string HyperlinkSubject                      = "?subject=";
        public const string HyperlinkFile                         = "file:";
        public const string ELMENT_PROPERTIES_REGULAR_EXP         = "<Properties>((\\s+).*(\\s+))+</Properties>";

        public const string ACE_SECTION_MARKER                  = "19";
        public const string ACE_RIGHT_INDENT                    = "8";
        public const string ACE_INDENT                          = "7";
        public const string ACE_END_NESTEDSTYLE                 = "3";
        public const string ACE_START_ENDNOTE_FOOTNOTEREF       = "4";
        public const string ACE_AUTO_PAGE_NUMBER                = "18";

        public const string ACE_TAG                             = "ace";

        public const string ATTRIB_VAL_EM_SPACE                 = "Em Space";
        public const string ATTRIB_VAL_EN_SPACE                 = "En Space";
        public const string ATTRIB_VAL_NON_BREAK_SPACE          = "Non Breaking Space";
        public const string ATTRIB_VAL_NON_BREAK_FIXWIDTH_SPACE = "Non Breaking Fixed Width Space";
        public const string ATTRIB_VAL_HAIR_SPACE               = "Hair Space";
        public const string ATTRIB_VAL_SIXTH_SPACE              = "Sixth Space";
        public const string ATTRIB_VAL_THIN_SPACE               = "Thin Space";
        public const string ATTRIB_VAL_QUARTER_SPACE            = "Quarter Space";
        public const string ATTRIB_VAL_THIRD_SPACE              = "Third Space";
        public const string ATTRIB_VAL_PUNCTUATION_SPACE        = "Punctuation Space";
        public const string ATTRIB_VAL_FIGURE_SPACE             = "Figure Space";
        public const string ATTRIB_VAL_FLUSH_SPACE              = "Flush Space";

        public const char   CHAR_EM_DASH                        = '—';
        public const char   CHAR_EN_DASH                        = '–';
        public const char   CHAR_DISC_HYPHEN                    = '\u00AD';
        public const char   CHAR_DISC_LINE_BREAK                = '\u200B';
        public const char   CHAR_FORCED_LINE_BREAK              = '\u2028';
        public const char   CHAR_NON_BREAK_HYPHEN               = '‑';
        public const char   CHAR_EM_SPACE                       = '\u2003';
        public const char   CHAR_EN_SPACE                       = '\u2002';
        public const char   CHAR_NON_BREAK_SPACE                = '\u00A0';
        public const char   CHAR_NON_BREAK_FIXWIDTH_SPACE       = '\u202F';
        public const char   CHAR_HAIR_SPACE                     = '\u200A';
        public const char   CHAR_SIXTH_SPACE                    = '\u2006';
        public const char   CHAR_THIN_SPACE                     = '\u2009';
        public const char   CHAR_QUARTER_SPACE                  = '\u2005';
        public const char   CHAR_THIRD_SPACE                    = '\u2004';
        public const char   CHAR_PUNCTUATION_SPACE              = '\u2008';
        public const char   CHAR_FIGURE_SPACE                   = '\u2007';
        public const char   CHAR_FLUSH_SPACE                    = '\u2001';

        public const string ACE_XML                             = "<?ACE {0}?>";
        public const string ACE_START_TAG                       = "<ACE>";
        public const string ACE_END_TAG                         = "</ACE>";

        public const string END_NESTED_AID                      = "<?AID 0003?>";

        public const string TAG_ATTRIB_STYLE                    = "style";
        public const string TAG_ATTRIB_SIZE                     = "size";
        public const string TAG_ATTRIB_FONT_NAME                = "font";
        public const string TAG_ATTRIB_COLOR                    = "color";
        public const string TAG_ATTRIB_BOLD                     = "bold";
        public const string TAG_ATTRIB_ITALIC                   = "italic";
        public const string TAG_ATTRIB_UNDERLINE                = "underline";
        public const string TAG_ATTRIB_SUPERSCRIPT              = "superscript";
        public const string TAG_ATTRIB_SUBSCRIPT                = "subscript";
        public const string TAG_ATTRIB_STRIKETHROUGH            = "strikethrogh";
        public const string TAG_ATTRIB_CAPS                     = "caps";

        public const string TAG_ATTRIB_NON_FORMATTING           = "nfa";
        public const string TAG_ATTRIB_VALUE_YES                = "true";
        public const string TAG_ATTRIB_VALUE_NO                 = "false";

        public const string TAG_ATTRIB_CASE                     = "case";
        //Attribute added to XMLElementSource for upgrade scenario, self closing tags should set as in-catalog data
        public const string TAG_ATTRIB_INCATALOGDATA            = "hasInCatalogData";
        public const string CONTEXT_TOPICS                      = "Topics";
        public const string INDEX_INSTANCES                     = "IndexInstance";
        public const string TOPIC_SORT_ORDER_TAG                = "so";
        public const string TOPIC_CUST_TYPE_STR_TAG             = "cts";
        public const string TOPIC_SORT_ORDER                    = "SortOrder";
        public const string INDEX_REFERNCE_TAG                  = "mk";
        public const string ATTR_REFERNCED_TOPIC                = "refindex";

        public const String TEXTVAR_BULLET_SYMBOL               = "^8";
        public const String TEXTVAR_COPY_RIGHT                  = "^2";
        public const String TEXTVAR_DBLLFT_QUOT_MARK            = "^{";
        public const String TEXTVAR_DBLRGT_QUOT_MARK            = "^}";
        public const String TEXTVAR_ELLIPSIS                    = "^e";
        public const String TEXTVAR_EM_DASH                     = "^_";
        public const String TEXTVAR_EM_SPACE                    = "^m";
        public const String TEXTVAR_EN_DASH                     = "^=";
        public const String TEXTVAR_EN_SPACE                    = "^>";
        public const String TEXTVAR_FIGURE_SPACE                = "^/";
        public const String TEXTVAR_FLUSH_SPACE                 = "^f";
        public const String TEXTVAR_HAIR_SPACE                  = "^|";
        public const String TEXTVAR_PARAGRAPH_SYMBOL            = "^7";
        public const String TEXTVAR_PUNCTUATION_SPACE           = "^.";
        public const String TEXTVAR_QUARTER_SPACE               = "^4";
        public const String TEXTVAR_REGD_TRADE_MARK             = "^r";
        public const String TEXTVAR_SECTION_SYMBOL              = "^6";
        public const String TEXTVAR_SNGLFT_QUOT_MARK            = "^[";
        public const String TEXTVAR_SNGRGT_QUOT_MARK            = "^]";
        public const String TEXTVAR_SIXTH_SPACE                 = "^%";
        public const String TEXTVAR_THIN_SPACE                  = "^<";
        public const String TEXTVAR_THIRD_SPACE                 = "^3";
        public const String TEXTVAR_TRADE_MARK                  = "^d";

        public const string TEXTVAR_SYMBOL_REGULAR_EXPRESSION   = "\\^8|\\^2|\\^\\{|\\^\\}|\\^e|\\^_|\\^m|\\^=|\\^>|\\^/|\\^f|\\^\\||\\^7|\\^\\.|\\^4|\\^r|\\^6|\\^\\[|\\^\\]|\\^%|\\^<|\\^3|\\^d";

        public const string ATTRIB_VAL_BULLET_SYMBOL            = "Bullet Symbol";
        public const string ATTRIB_VAL_COPY_RIGHT               = "Copyright Symbol";
        public const string ATTRIB_VAL_DBLLFT_QUOT_MARK         = "Double Left Quotation Marks";
        public const string ATTRIB_VAL_DBLRGT_QUOT_MARK         = "Double Right Quotation Marks";
        public const string ATTRIB_VAL_ELLIPSIS                 = "Ellipsis";
        public const string ATTRIB_VAL_PARAGRAPH_SYMBOL         = "Paragraph Symbol";
        public const string ATTRIB_VAL_REGD_TRADE_MARK          = "Registred Trade Mark";
        public const string ATTRIB_VAL_SECTION_SYMBOL           = "Section Symbol";
        public const string ATTRIB_VAL_SNGLFT_QUOT_MARK         = "Single Left Quotation Mark";
        public const string ATTRIB_VAL_SNGRGT_QUOT_MARK         = "Single Right Quotation Mark";
        public const string ATTRIB_VAL_TRADE_MARK               = "Trade Mark";

        public const string CONTEXT_CODE_TEXT_VARIABLE_COLLECTION = "V";
        public const string CONTEXT_CODE_CROSS_REF_FORMAT_COLLECTION = "XRS";

        public const string DISPLAY_TEXT_IMAGE                 = "image";
        public const string IMAGE_TAG                          = "image";

        public const string DISPLAY_TEXT_POWERMATHECUATION     = "powermathequation";
        public const string POWERMATHECUATION_TAG              = "powermathequation";

        public const string ATTRIB_KERNING_METHOD = "KerningMethod";
        public const string ATTRIB_KERNING_VALUE = "KerningValue";
        public const string ATTRIB_TRACKING = "Tracking";
        public const string DEFAULT_CHARACTER_STYLE = "$ID/[No character style]";

        public const string ATTRIB_CHAR_DIRECTION                 = "CharacterDirection";
        public const string ATTRIB_VAL_LEFT_RIGHT_CHAR_DIRECTION  = "LeftToRightDirection";
        public const string ATTRIB_VAL_RIGHT_LEFT_CHAR_DIRECTION  = "RightToLeftDirection";

        #region Arabic Constants
        public const string TAG_DOTTED_CIRCLE                   = "DC";
        public const string TAG_LEFT_RIGHT_DASH                 = "LRD";
        public const string TAG_RIGHT_LEFT_DASH                 = "RLD";
        public const string TAG_LEFT_RIGHT_MARK                 = "LRM";
        public const string TAG_RIGHT_LEFT_MARK                 = "RLM";
        public const string TAG_LEFT_RIGHT_EMBED                = "LRE";
        public const string TAG_RIGHT_LEFT_EMBED                = "RLE";
        public const string TAG_POP_DIR_FORMAT                  = "PDF";
        public const string TAG_LEFT_RIGHT_OVERRIDE             = "LRO";
        public const string TAG_RIGHT_LEFT_OVERRIDE             = "RLO";
        public const string TAG_SMALL_HIGH_SADLAM               = "SHSLAM";
        public const string TAG_SMALL_HIGH_QAFLAM               = "SHQLAM";
        public const string TAG_SMALL_HIGH_MEEM                 = "SHM";
        public const string TAG_SMALL_HIGH_LAMALIF              = "SHLA";
        public const string TAG_SMALL_HIGH_JEEM                 = "SHJ";
        public const string TAG_SMALL_HIGH_3DOTS                = "SHTD";
        public const string TAG_SMALL_HIGH_SEEN                 = "SHS";
        public const string Tag_Unknown                         = "unknown";
        public const string TAG_SUBSCRIPT_ALIF                  = "SA";
        public const string TAG_SANAH                           = "SANAH";
        public const string TAG_BISMILLAH_ARRAHMAN_OLD          = "BAR";
        public const string TAG_BISMILLAH_ARRAHMAN              = "Basmala";
        public const string TAG_NON_JOINER                      = "Non-Joiner";
        public const string TAG_JOINER                          = "Joiner";
        public const string TAG_JALA_JALA                         = "JJ";

        public const char CHAR_DOTTED_CIRCLE                    = '◌';
        public const char CHAR_LEFT_RIGHT_MARK                  = '\u200E';
        public const char CHAR_RIGHT_LEFT_MARK                  = '\u200F';
        public const char CHAR_LEFT_RIGHT_EMBED                 = '\u202A';
        public const char CHAR_RIGHT_LEFT_EMBED                 = '\u202B';
        public const char CHAR_POP_DIR_FORMAT                   = '\u202C';
        public const char CHAR_LEFT_RIGHT_OVERRIDE              = '\u202D';
        public const char CHAR_RIGHT_LEFT_OVERRIDE              = '\u202E';
        public const char CHAR_SMALL_HIGH_SADLAM                = 'ۖ';
        public const char CHAR_SMALL_HIGH_QAFLAM                = 'ۗ';
        public const char CHAR_SMALL_HIGH_MEEM                  = 'ۘ';
        public const char CHAR_SMALL_HIGH_LAMALIF               = 'ۙ';
        public const char CHAR_SMALL_HIGH_JEEM                  = 'ۚ';
        public const char CHAR_SMALL_HIGH_3DOTS                 = 'ۛ';
        public const char CHAR_SMALL_HIGH_SEEN                  = 'ۜ';
        public const char CHAR_SUBSCRIPT_ALIF                   = 'ٖ';
        public const char CHAR_SANAH                            = '\u0601';
        public const char CHAR_BISMILLAH_ARRAHMAN               = '﷽';
        public const char CHAR_JALA_JALA                        = '\uFDFB';
        public const char CHAR_NON_JOINER                       = '\u200C';
        public const char CHAR_JOINER                           = '\u200D';
        #endregion Arabic Constants
		public const String RESOURCEPROCESSOR               = "CResourceProcessor";
		public const String STACK_CHARACTERSTYLE_RANGE      = "CharacterStyleRangeStack";
        public const String STACK_CONDITIONAL_TEXT          = "ConditionalTextStack";
        public const String STACK_CONTENT_STACK             = "ContentStack";
        public const String ParagraphFormat                 = "ParagraphFormat";

        public const String SpecialSymbolDisplayText        = "symbol";

        public const String Adobe_WorldReadySingleLine_Composer = "HL Single Optyca";
        public const String Adobe_WorldReadyParagraph_Composer  = "HL Composer Optyca";
        public const String Adobe_Paragraph_Composer            = "HL Composer";
        public const String Adobe_SingleLine_Composer           = "HL Single";

        /// <summary>
        /// By default the transformation property of an item has values like 38.130868536682, 
        /// however when we drag an item it converts to something like 39.999999999. 
        /// This tolerance value will look respective orignal (properties) values for comparision.
        /// </summary>
        public const int    ItemTransformationToleranceValue    = 5;
        public const string FirstPageIdMetadataKey          = "FirstPageId";

        // Common XPath expressions
        public const string XPathForChildren                = "child::node()";
        public const string EmojiXmlTagName                 = "Emoji";
        public const string TextTagName                     = "Text";
    }
}
