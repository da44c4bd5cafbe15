/*
 * Holds the tag and attribute string pieces used to build and recognise the markup labels for
 * spreadsheet content, plus three static lookup tables that map a tag name to a 16-bit weight.
 * Initialise must run before any weight lookup, because the tables stay null until then and a
 * lookup on a null table throws. The three public getters each pick one table and pass it to
 * GetTagWeight, which returns the stored weight or -1 when the name is absent. Most constants come
 * in groups of an opening fragment, a bare display name and a closing tag, and attribute fragments
 * end in an opening quote so a value and TAG_ATTR_CLOSE can follow.
 */
using System;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.LabelPieces
{
    public class TagConst
    {
        /// <summary>
        /// Replaces all three weight tables with new, empty Hashtables, so calling it again
        /// discards any weights stored since the previous call; until it has run once, every weight
        /// lookup fails with a NullReferenceException.
        /// </summary>
        public static void Initialise()
        {
            _tagWeightOpenTable = new Hashtable();
            _tagWeightCloseTable = new Hashtable();
            _tagWeightStandaloneTable = new Hashtable();
        }

        /// <summary>
        /// Looks up tagName in the given table and returns -1, the same value as
        /// TagWeightConst.WT_UNKNOWN_TAG, when the key is absent; for example a table without a
        /// "cell" entry gives -1 for "cell". A null tagName makes Hashtable.ContainsKey throw
        /// ArgumentNullException. Keys compare with default string equality, so "Cell" and "cell"
        /// are different tags.
        /// </summary>
        private static Int16 GetTagWeight(Hashtable tagWeightTable, string tagName)
        {
            if (tagWeightTable.ContainsKey(tagName))
            {
                // The cast unboxes the stored object, so it succeeds only if the value was added
                // as a boxed Int16; a boxed int holding the same number throws
                // InvalidCastException here.
                return ((Int16)tagWeightTable[tagName]);
            }

            return -1;
        }

        /// <summary>
        /// Reads only the open table, so a name stored only in the close or standalone table yields
        /// -1 here.
        /// </summary>
        public static Int16 GetOpenTagWeight(string tagName)
        {
            return GetTagWeight(_tagWeightOpenTable, tagName);
        }

        /// <summary>
        /// Reads only the close table; a name present only in the open table still yields -1.
        /// </summary>
        public static Int16 GetCloseTagWeight(string tagName)
        {
            return GetTagWeight(_tagWeightCloseTable, tagName);
        }

        /// <summary>
        /// Reads only the standalone table, with the same -1 result for an absent name.
        /// </summary>
        public static Int16 GetStandaloneTagWeight(string tagName)
        {
            return GetTagWeight(_tagWeightStandaloneTable, tagName);
        }

        /// <summary>
        /// Six kinds of tag, namely opening, closing and self-contained, each in an external and an
        /// internal variant; the members take the default values 0 to 5 in the order listed.
        /// </summary>
        public enum TagType
        {
            TAGEXTERNALOPEN,
            TAGEXTERNALCLOSE,
            TAGEXTERNALSTANDALONE,
            TAGINTERNALOPEN,
            TAGINTERNALCLOSE,
            TAGINTERNALSTANDALONE
        };

        /// <summary>
        /// A single space, not an empty string, so code that checks its length sees 1.
        /// </summary>
        public const string DISP_EMPTY_STRING = " ";
        /// <summary>
        /// Ends a self-contained tag: TAG_BREAK_OPEN followed by this gives "&lt;br/&gt;", the same
        /// text as TAG_BR_STANDALONE.
        /// </summary>
        public const string TAG_RIGHTBRACE_STANDALONE = @"/>";
        /// <summary>
        /// Closes an attribute value opened by any fragment ending in a quote; for example
        /// DISP_ATTR_FONT_SIZE + "11" + TAG_ATTR_CLOSE gives size="11".
        /// </summary>
        public const string TAG_ATTR_CLOSE = "\"";
        public const string TAG_RIGHTBRACE = ">";
        /// <summary>
        /// Some attribute fragments begin with a space and some, like this one, do not; the
        /// constant itself adds no separator, so text built from a fragment without the space gets
        /// none unless the caller supplies it.
        /// </summary>
        public const string DISPPARAPROPSTYLE = "style=\"";
        public const string DISP_AUTOSHAPE_TYPE = " type=\"";
        public const string DISPAUTOSHAPEID = " id=\"";
        public const string DISP_ATTR_FONT = "font=\"";
        public const string DISP_ATTR_FONTEA = "eafont=\"";
        public const string DISP_ATTR_FONTCS = "csfont=\"";
        public const string DISP_ATTR_FONT_SIZE = "size=\"";
        public const string DISP_ATTR_COLOR = "color=\"";
        public const string DISP_ATTR_INDEXEDCOLOR = "indexedcolor=\"";
        public const string DISP_ATTR_COLOR_TINT = "colortint=\"";
        public const string DISP_ATTR_BSLINE_OFFSET = " baselineoffset=\"";
        public const string DISP_CHARPROP_BOLD = "bold=\"";
        public const string DISP_CHARPROP_ITALIC = "italic=\"";
        public const string DISP_CHARPROP_UNDERLINE = "underlinestyle=\"";
        public const string DISP_CHARPROP_UNDERLINECOLOR = "underlineColor=\"";
        public const string DISP_CHARPROP_STRIKE = "strike=\"";
        public const string DISP_CHARPROP_SUPERSCRIPT = "superscript=\"";
        public const string DISP_CHARPROP_SUBSCRIPT = "subscript=\"";
        public const string DISP_CHARPROP_EQUALIZECHARHEIGHT = "equalizeCharHeight=\"";
        public const string DISP_CHARPROP_CAPSTYPE = "capitals=\"";
        public const string DISP_CHARPROP_SPACE = " space=\"";
        public const string DISP_ATTR_LANG = " lang=\"";

        public const string DISP_ATTR_ALTLANG = " altlang=\"";

        /// <summary>
        /// Unlike its neighbours this holds a plain word with no equals sign or quote, so it does
        /// not form an attribute when a value is appended.
        /// </summary>
        public const string DISP_CHARPROP_DATE = "Date";

        public const string DISP_ATTR_SUBADDRESS = " subaddress=\"";

        public const string DISP_ATTR_TYPE = "type=\"";

        public const string DISP_ATTR_PARATYPE = "paratype=\"";
        public const string DISP_ATTR_VALUE = "value=\"";

        public const string DISP_CHARPROP_CHARSET = " charset=\"";
        public const string DISP_CHARPROP_FONTFAMILY = " fontfamily=\"";

        /// <summary>
        /// Declared internal, so only code in the same assembly can read it, unlike the public
        /// fragments around it.
        /// </summary>
        internal const string DISP_ATTR_SPECIALFORMATTING = "specialFormatting=\"";

        /// <summary>
        /// Bare attribute names without equals sign or quotes, matching the quoted fragments above;
        /// DISP_ATTRIB_LANG is "lang" while DISP_ATTR_LANG adds a leading space, an equals sign and
        /// an opening quote.
        /// </summary>
        public const string DISP_ATTRIB_LANG = "lang";

        public const string DISP_ATTRIB_ALTLANG = "altlang";
        public const string DISP_ATTRIB_FONTEA = "eafont";
        public const string DISP_ATTRIB_FONTCS = "csfont";
        public const string DISP_ATTRIB_INDEXEDCOLOR = "indexedcolor";
        public const string DISP_ATTRIB_COLOR_TINT = "colortint";
        public const string DISP_CHARPROPIB_EQUALIZECHARHEIGHT = "equalizeCharHeight";
        public const string DISP_CHARPROPIB_CAPSTYPE = "capitals";
        public const string DISP_CHARPROPIB_UNDERLINECOLOR = "underlineColor";
        public const string DISP_CHARPROPIB_SPACE = "space";

        public const string DISP_CHARPROPIB_CHARSET = "charset";
        public const string DISP_CHARPROPIB_FONTFAMILY = "fontfamily";

        #region Excel Object PowerPoint Object tags too

        // Tags to quick display tag Descriptions
        public const string TAG_WORKSHEET_OPEN = "<worksheet";
        /// <summary>
        /// Each element comes as a triple: an opening fragment without the closing '&gt;', so
        /// attributes and then TAG_RIGHTBRACE or TAG_RIGHTBRACE_STANDALONE can follow, the bare
        /// name, and the full closing tag.
        /// </summary>
        public const string DISP_TEXT_WORKSHEET = "worksheet";
        public const string TAG_WORKSHEET_CLOSE = "</worksheet>";

        public const string TAG_NAME_OPEN = "<name";
        public const string DISP_TEXT_NAME = "name";
        public const string TAG_NAME_CLOSE = "</name>";

        public const string TAG_CELL_OPEN = "<cell";
        public const string DISP_TEXT_CELL = "cell";
        public const string TAG_CELL_CLOSE = "</cell>";
        public const string DISP_ATTR_CELL_TYPE = " celltype=\"";
        /// <summary>
        /// Value paired with DISP_ATTR_CELL_TYPE; with TAG_ATTR_CLOSE they give celltype="empty"
        /// preceded by a space.
        /// </summary>
        public const string DISP_ATTR_CELL_TYPE_VALUE = "empty";

        public const string TAG_DATAVALIDATIONS_OPEN = "<datavalidations";
        public const string DISP_TEXT_DATAVALIDATIONS = "datavalidations";
        public const string TAG_DATAVALIDATIONS_CLOSE = "</datavalidations>";

        /// <summary>
        /// The trailing space is part of the value, so text built from it already separates the
        /// first attribute, and a search for it does not match inside "&lt;datavalidations", whose
        /// next character is 's'.
        /// </summary>
        public const string TAG_DATAVALIDATION_OPEN = "<datavalidation ";
        public const string DISP_TEXT_DATAVALIDATION = "datavalidation";
        public const string TAG_DATAVALIDATION_CLOSE = "</datavalidation>";

        public const string TAG_PROMPTTITLE_OPEN = "<prompt-title";
        public const string DISP_TEXT_PROMPTTITLE = "prompt-title";
        public const string TAG_PROMPTTITLE_CLOSE = "</prompt-title>";

        public const string TAG_PROMPTMSG_OPEN = "<prompt-msg";
        public const string DISP_TEXT_PROMPTMSG = "prompt-msg";
        public const string TAG_PROMPTMSG_CLOSE = "</prompt-msg>";

        public const string TAG_ERRORTITLE_OPEN = "<error-title";
        public const string DISP_TEXT_ERRORTITLE = "error-title";
        public const string TAG_ERRORTITLE_CLOSE = "</error-title>";

        public const string TAG_ERRORMSG_OPEN = "<error-msg";
        public const string DISP_TEXT_ERRORMSG = "error-msg";
        public const string TAG_ERRORMSG_CLOSE = "</error-msg>";

        public const string TAG_SLICER_OPEN = "<slicer ";
        public const string DISP_TEXT_SLICER = "slicer";
        public const string TAG_SLICER_CLOSE = "</slicer>";

        public const string TAG_MACROSHEET_OPEN = "<macrosheet";
        public const string DISP_TEXT_MACROSHEET = "macrosheet";
        public const string TAG_MACROSHEET_CLOSE = "</macrosheet>";

        public const string TAG_SHAPEGROUP_OPEN = "<group";
        public const string DISP_TEXT_SHAPEGROUP = "group";
        public const string TAG_SHAPEGROUP_CLOSE = "</group>";

        public const string TAG_SHAPE_OPEN = "<autoshape";
        public const string DISP_TEXT_SHAPE = "autoshape";
        public const string TAG_SHAPE_CLOSE = "</autoshape>";

        public const string TAG_TEXTBOX_OPEN = "<textbox";
        public const string DISP_TEXT_TEXTBOX = "textbox";
        public const string TAG_TEXTBOX_CLOSE = "</textbox>";

        public const string TAG_PICTURE_OPEN = "<picture";
        public const string DISP_TEXT_PICTURE = "picture";
        public const string TAG_PICTURE_CLOSE = "</picture>";

        public const string TAG_SMARTART_OPEN = "<diagram";
        public const string DISP_TEXT_SMARTART = "diagram";
        public const string TAG_SMARTART_CLOSE = "</diagram>";

        public const string TAG_WORDART_OPEN = "<wordart";
        public const string DISP_TEXT_WORDART = "wordart";
        public const string TAG_WORDART_CLOSE = "</wordart>";

        public const string TAG_CHARTSHEET_OPEN = "<chartsheet";
        public const string DISP_TEXT_CHARTSHEET = "chartsheet";
        public const string TAG_CHARTSHEET_CLOSE = "</chartsheet>";

        public const string TAG_CHARTSHAPE_OPEN = "<chartshape";
        public const string DISP_TEXT_CHARTSHAPE = "chartshape";
        public const string TAG_CHARTSHAPE_CLOSE = "</chartshape>";

        /// <summary>
        /// Unlike the fragments above, this opener and the axis and alternative-text openers below
        /// already end in '&gt;', so no attributes can be appended to them.
        /// </summary>
        public const string TAG_TITLE_OPEN = "<title>";
        public const string DISP_TEXT_TITLE = "title";
        public const string TAG_TITLE_CLOSE = "</title>";

        public const string TAG_XAXIS_OPEN = "<x-axis>";
        public const string DISP_TEXT_XAXIS = "x-axis";
        public const string TAG_XAXIS_CLOSE = "</x-axis>";

        public const string TAG_YAXIS_OPEN = "<y-axis>";
        public const string DISP_TEXT_YAXIS = "y-axis";
        public const string TAG_YAXIS_CLOSE = "</y-axis>";

        public const string TAG_ZAXIS_OPEN = "<z-axis>";
        public const string DISP_TEXT_ZAXIS = "z-axis";
        public const string TAG_ZAXIS_CLOSE = "</z-axis>";

        public const string TAG_AXIS_OPEN = "<axis>";
        public const string DISP_TEXT_AXIS = "axis";
        public const string TAG_AXIS_CLOSE = "</axis>";

        public const string TAG_ALTERNATIVETEXT_OPEN = "<alternativetext>";
        public const string DISP_TEXT_ALTERNATIVETEXT = "alternativetext";
        public const string TAG_ALTERNATIVETEXT_CLOSE = "</alternativetext>";

        /// <summary>
        /// The trailing space is part of the value here and in TAG_FOOTER_OPEN, so any text built
        /// from or compared with it includes that space.
        /// </summary>
        public const string TAG_HEADER_OPEN = "<header ";
        public const string DISP_TEXT_HEADER = "header";
        public const string TAG_HEADER_CLOSE = "</header>";

        public const string TAG_LEFTHEADER_OPEN = "<leftheader";
        public const string DISP_TEXT_LEFTHEADER = "leftheader";
        public const string TAG_LEFTHEADER_CLOSE = "</leftheader";

        public const string TAG_LEFTFOOTER_OPEN = "<leftfooter";
        public const string DISP_TEXT_LEFTFOOTER = "leftfooter";
        public const string TAG_LEFTFOOTER_CLOSE = "</leftfooter";

        public const string TAG_CENTERHEADER_OPEN = "<centerheader";
        public const string DISP_TEXT_CENTERHEADER = "centerheader";
        public const string TAG_CENTERHEADER_CLOSE = "</centerheader";

        public const string TAG_CENTERFOOTER_OPEN = "<centerfooter";
        public const string DISP_TEXT_CENTERFOOTER = "centerfooter";
        public const string TAG_CENTERFOOTER_CLOSE = "</centerfooter";

        public const string TAG_RIGHTHEADER_OPEN = "<rightheader";
        public const string DISP_TEXT_RIGHTHEADER = "rightheader";
        public const string TAG_RIGHTHEADER_CLOSE = "</rightheader";

        public const string TAG_RIGHTFOOTER_OPEN = "<rightfooter";
        public const string DISP_TEXT_RIGHTFOOTER = "rightfooter";
        public const string TAG_RIGHTFOOTER_CLOSE = "</rightfooter";

        public const string TAG_FOOTER_OPEN = "<footer ";
        public const string DISP_TEXT_FOOTER = "footer";
        public const string TAG_FOOTER_CLOSE = "</footer>";

        public const string TAG_COMMENT_OPEN = "<comment";
        public const string DISP_TEXT_COMMENT = "comment";
        public const string TAG_COMMENT_CLOSE = "</comment>";

        /// <summary>
        /// Composite format strings for string.Format: with "documentprop" they give
        /// "&lt;documentprop&gt;" and "&lt;/documentprop&gt;".
        /// </summary>
        public const string OPEN_TAG_FORMAT = "<{0}>";
        public const string CLOSE_TAG_FORMAT = "</{0}>";

        public const string TAG_DOC_PROP = "documentprop";
        /// <summary>
        /// Document property names as bare words; TAG_DOC_PROP_TITLE holds the same "title" text as
        /// DISP_TEXT_TITLE.
        /// </summary>
        public const string TAG_DOC_PROP_TITLE = "title";
        public const string TAG_DOC_PROP_SUBJECT = "subject";
        public const string TAG_DOC_PROP_CREATOR = "creator";
        public const string TAG_DOC_PROP_KEYWORDS = "keywords";
        public const string TAG_DOC_PROP_DESC = "description";
        public const string TAG_DOC_PROP_CATEGORY = "category";
        public const string TAG_DOC_PROP_STATUS = "status";
        public const string TAG_DOC_PROP_MANAGER = "manager";
        public const string TAG_DOC_PROP_COMPANY = "company";
        public const string TAG_DOC_PROP_HYPERLINKBASE = "hyperlinkbase";

        // Slicer Specific tags
        public const string TAG_SLICER_PROP = "slicer";
        /// <summary>
        /// These plain words are shared with other tags: "name" equals DISP_TEXT_NAME, and
        /// TAG_SLICER_PROP equals DISP_TEXT_SLICER.
        /// </summary>
        public const string TAG_SLICER_PROP_NAME = "name";
        public const string TAG_SLICER_PROP_CAPTION = "caption";
        /// <summary>
        /// In this verbatim string the doubled quote yields one quote character, so the value is
        /// caption=" with no leading space, the same shape as the other attribute fragments.
        /// </summary>
        public const string TAG_CAPTION = @"caption=""";

        #endregion Excel Object PowerPoint Object tags too

        #region FrameMaker Character Capabilities - AND OTHERS

        // Character Properties
        public const string TAG_CHAR_OPEN = "<cf";
        public const string DISP_TEXT_CHAR = "cf";
        public const string TAG_CHAR_CLOSE = "</cf>";

        // Hard Return or carriage return
        public const string TAG_BR_STANDALONE = "<br/>";
        /// <summary>
        /// Name of the break element; TAG_BR_STANDALONE is the complete self-contained form, while
        /// TAG_BREAK_OPEN further down is only its "&lt;br" prefix.
        /// </summary>
        public const string DISP_TEXT_BR = "br";

        /// <summary>
        /// Attribute names without equals sign or quotes; the verbatim prefix changes nothing here
        /// because none of them contains a backslash or quote.
        /// </summary>
        public const string ATTRIB_UNIQUE_ID = @"uniqueid";
        public const string ATTRIB_PITCHFAMILY = @"pitchfamily";
        public const string ATTRIB_LUMMOD = @"lumMod";
        public const string ATTRIB_LUMOFF = @"lumOff";

        #endregion FrameMaker Character Capabilities - AND OTHERS

        #region PowerPoint Special Tags

        public const string TAG_HYPERLINKBLOCK_OPEN = "<hlinkblock";
        public const string DISP_TEXT_HYPERLINKBLOCK = "hlinkblock";
        public const string TAG_HYPERLINKBLOCK_CLOSE = "</hlinkblock>";

        public const string TAG_HYPERLINK_OPEN = "<hyperlink";
        public const string DISP_TEXT_HYPERLINK = "hyperlink";
        public const string TAG_HYPERLINK_CLOSE = "</hyperlink>";

        public const string TAG_ADDRESS_OPEN = "<address";
        public const string DISP_TEXT_ADDRESS = "address";
        public const string TAG_ADDRESS_CLOSE = "</address>";

        public const string TAG_EMAILSUB_OPEN = "<emailsubject";
        public const string DISP_TEXT_EMAILSUB = "emailsubject";
        public const string TAG_EMAILSUB_CLOSE = "</emailsubject>";

        public const string TAG_SCREENTIP_OPEN = "<screentip";
        public const string DISP_TEXT_SCREENTIP = "screentip";
        public const string TAG_SCREENTIP_CLOSE = "</screentip>";

        public const string TAG_FIELD_OPEN = "<field";
        /// <summary>
        /// Display name for fields, shown together with the single-character bracket strings that
        /// follow.
        /// </summary>
        public const string DISP_FIELD_CHAR = "field";
        public const string DISP_OPEN_BRACKET = "[";
        public const string DISP_CLOSE_BRACKET = "]";

        /// <summary>
        /// Format string with one placeholder for the id: string.Format(TAG_EQUATION_FORMAT, 7)
        /// gives &lt;equationreference id="7" name="m:oMath" /&gt;, a complete self-contained tag.
        /// </summary>
        public const string TAG_EQUATION_FORMAT = @"<equationreference id=""{0}"" name=""m:oMath"" />";
        public const string DISP_TAG_EQUATION = @"equationreference";

        public const string DISP_ATTR_FORMULA1 = " formula1=\"";
        public const string DISP_ATTR_FORMULA2 = " formula2=\"";
        public const string DISP_ATTR_INDENT_LEVEL = " indentlevel=\"";
        public const string DISP_ATTR_ALIGNMENT = " alignment=\"";
        public const string DISP_ATTR_LINESPACETYPE = " linespacetype=\"";
        public const string DISP_ATTR_SPACEBEFORE = " spacebefore=\"";
        public const string DISP_ATTR_SPACEAFTER = " spaceafter=\"";
        public const string DISP_ATTR_SPACEWITHIN = " spacewithin=\"";
        public const string DISP_ATTR_DEFTABSIZE = " deftabsize=\"";
        public const string DISP_ATTR_HALIGN = " halign=\"";
        public const string DISP_ATTR_VALIGN = " valign=\"";
        public const string DISP_ATTR_LEFTMARGIN = " leftmargin=\"";
        public const string DISP_ATTR_RIGHTMARGIN = " rightmargin=\"";

        // Special Characters
        public const string TAG_BREAK_OPEN = "<br";

        public const string DISP_ATTR_INDENTATION = " indentation=\"";
        public const string DISP_ATTR_BULLETCHAR = " bulletchar=\"";
        public const string DISP_ATTR_BULLETTYPE = " bullettype=\"";
        public const string DISP_ATTR_CHARACTER = " character=\"";
        public const string DISP_ATTR_BULLETSIZE = " relativesize=\"";
        public const string DISP_ATTR_BULLETSTARTLVL = " startvalue=\"";
        public const string DISP_ATTR_BULLETRID = " bulletrid=\"";
        public const string DISP_ATTR_RTL = " rtl=\"";

        public const string DISP_ATTR_END_FONT = " endfont=\"";
        public const string DISP_ATTR_END_CSFONT = " endcsfont=\"";
        public const string DISP_ATTR_END_EAFONT = " endeafont=\"";
        public const string DISP_ATTR_END_FONT_SIZE = " endsize=\"";
        public const string DISP_ATTR_END_LANG = " endlang=\"";

        /// <summary>
        /// Plain attribute values with no quotes, so a fragment ending in a quote, the value and
        /// TAG_ATTR_CLOSE together form a full attribute; DISP_ATTR_ALIGNMENT +
        /// DISP_ALIGN_LEFT_VALUE + TAG_ATTR_CLOSE gives alignment="left" preceded by a space.
        /// </summary>
        public const string DISP_ALIGN_LEFT_VALUE = "left";
        public const string DISP_ALIGN_RIGHT_VALUE = "right";
        public const string DISP_ALIGN_CENTER_VALUE = "center";
        public const string DISP_BULLET_UNNUMTYPE = "ppBulletUnNumbered";
        public const string DISP_BULLET_NUMTYPE = "ppBulletNumbered";
        public const string DISP_BULLET_PICTYPE = "ppBulletPictured";

        /// <summary>
        /// Unquoted on and off values, combined the same way with fragments such as
        /// DISP_CHARPROP_BOLD to give bold="on".
        /// </summary>
        public const string DISPLAY_ON = "on";
        public const string DISPLAY_OFF = "off";

        // Symbols
        public const string TAG_SYMBOL_OPEN = @"<symbol";
        /// <summary>
        /// Name used for symbol elements; the font names that follow are literal text with their
        /// case kept, and the Wingdings variants contain a space before the digit.
        /// </summary>
        public const string DISP_SYMBOL_CHAR = @"symbol";
        public const string SYMBOL = "Symbol";
        public const string WINGDINGS = "Wingdings";

        public const string WINGDINGS2 = "Wingdings 2";

        public const string WINGDINGS3 = "Wingdings 3";
        public const string WEBDINGS = "Webdings";

        #endregion PowerPoint Special Tags

        /// <summary>
        /// Shared static tables behind the three weight getters, one per tag kind; they are null
        /// until Initialise assigns them and are replaced as a whole on each later call.
        /// </summary>
        private static Hashtable _tagWeightOpenTable;
        private static Hashtable _tagWeightCloseTable;
        private static Hashtable _tagWeightStandaloneTable;
    }
}
