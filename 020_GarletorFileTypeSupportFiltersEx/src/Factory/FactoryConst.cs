/*
 * Defines the string, char, int and long constants for the Excel filter code: object and
 * collection keys, Open XML element and attribute names, relationship-type URIs and content types,
 * XPath fragments, configuration setting keys, delimiters and unit factors. The class has no
 * methods and no instance state. Every member except the three chart-label fields at the end is a
 * const, so the compiler copies its value into each calling assembly, and those callers must be
 * rebuilt when a value changes. Several members share one value under different names, so editing
 * one leaves the others as they are.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Excel.Factory
{
	/// <summary>
	/// Stores constant declarations.
	/// </summary>
	public class FactoryConst
	{
		#region -- DataManager --
		public const string DATA_MGR_CURRENT = "Current";
		public const string DATA_MGR_CONTEXT = "Context";
		/// <summary>
		/// Equals typeof(bool).FullName, so it can be compared directly with a runtime type name.
		/// </summary>
		public const string SYSTEM_BOOLEAN = "System.Boolean";
		public const string SYSTEM_NULL_VALUE = "null";
		public const string SYSTEM_ZERO_VALUE = "0";
		/// <summary>
		/// These are lower-case, while bool.ToString() returns "True" and "False", so comparing
		/// that output with them needs an ordinal ignore-case comparison.
		/// </summary>
		public const string SYSTEM_TRUE_VALUE = "true";
		public const string SYSTEM_FALSE_VALUE = "false";
		#endregion
		#region -- Style/Themes --
		public const string STYLE = "Style";
		public const string STYLE_COllECTION = "StyleDetail";
		public const string STYLE_FORMAT = "StyleFormat";
		/// <summary>
		/// Holds the same text as STYLE_FORMAT, so the two compare equal and each must be edited
		/// separately.
		/// </summary>
		public const string STYLE_CLASS_FORMAT = "StyleFormat";
		public const string CONTENT_WRAPPER = "ContentWrapper";
		public const string INSERT_PROP_WRAPPER = "InsetPropertyWrapper";
		public const string DOC_COLL_WRAPPER = "DocumentCollectionWrapper";
		public const string SYMBOL_PROP_WRAPPER = "SymbolPropertyWrapper";
		public const string EQUATION_WRAPPER = "EquationWrapper";
		public const string THEMES = "Themes";
		public const string THEMES_DETAIL = "ThemeDetail";
		public const string FONT_TYPE_CLASS = "FontType";
		public const string COLOR_CLASS = "Color";
		#endregion
		public const string ROWID = "rowId";
		public const string STYLEID = "styleId";
		public const string VALUE = "value";
		public const string PHYSICAL_COLLECTION = "physicalCollection";
        
		#region -- Workbook/Worksheet/Cell/Row --
		public const string WORKBOOK = "WorkBook";
		public const string SHEETNAME_LIST = "SHEETNAME_LIST";
		public const string CELL_EFFECT = "CellEffects";
		public const string WORKSHEET = "WorkSheet";
		public const string MACROSHEET = "MacroSheet";
		public const string SheetHlinkCollection = "SheetHlinkCollection";
		/// <summary>
		/// SHAPE_Collection and CELL_Collection are separate members from SHAPE_COLLECTION and
		/// CELL_COLLECTION in the Drawing region, because C# names are case-sensitive. Their values
		/// also differ: "shapeColl" against "SHAPE_COLLECTION", and "cellColl" against
		/// "CELL_COLLECTION".
		/// </summary>
		public const string SHAPE_Collection = "shapeColl";
		public const string CELL_Collection = "cellColl";
		public const string WORKSHEET_WRAPPER = "WorksheetWrapper";
		public const string MACROSHEET_WRAPPER = "MacroSheetWrapper";
		public const string ROW = "Row";
		public const string CELL = "Cell";
		public const string CELL_WRAPPER = "CellWrapper";		
        public const string COLUMNHIDDEN = "CColumnHidden";
		/// <summary>
		/// Differs from WORKSHEET_COLLECTIONS further down, whose value is "WORKSHEET_COLLECTION",
		/// so a lookup succeeds only with whichever exact text was used to store the entry.
		/// </summary>
		public const string WORKSHEET_COLLECTION = "Worksheetcollection";
		public const string SHEET_SUMMARY = "WorkSheetSummary"; 
		public const string SHEET_SUMMARY_COLLECTION = "SheetSummaryCollection";
		public const string STRIKE_SHAPE = "sngStrike";
		public const string SHEET_NAME = "SHEETNAME";
		public const string STRING_CONTENT_WRAPPER = "StringContentWrapper";
         
		//DataValidation
		public const string DATA_VALIDATION = "DataValidation";
		public const string DATA_VALIDATIONS_WRAPPER = "DataValidationsWrapper";
		public const string DATA_VALIDATION_WRAPPER = "DataValidationWrapper";
		public const string DOCUMENT_PROPERTY_WRAPPER = "DocPropertyWrapper";
		// Slicers
		public const string SLICERS_WRAPPER = "SlicersWrapper";
		// For ChartSheet
		public const string CHARTSHEET = "ChartSheet";
		public const string CHARTSHEET_WRAPPER = "ChartSheetWrapper";
		public const string CHARTSHEET_COLLECTION_FILE_NAME_PREFIX = "ChartSheet_";
		public const string MACROSHEET_COLLECTION_FILE_NAME_PREFIX = "macrosheets_";
		//Hyperlink - WorkSheet
		public const string SHEET_HLINK = "SheetHyperlink";
		public const string HLINK_PROPERTY = "HyperlinkProperty";
		/// <summary>
		/// In a range reference the colon joins the two corner cells, so "A1:C3" splits into "A1"
		/// and "C3".
		/// </summary>
		public const string HLINK_SPAN_DIVIDER = ":";
		public const string HLINK_PROP_WRAPPER = "HyperlinkPropertyWrapper"; 
		public const string HLINK_BLOCK_WRAPPER = "HyperlinkBlockWrapper"; 
		/// <summary>
		/// In a mailto target, the text after this marker is the message subject.
		/// HLINK_EMAILSUBJECT holds the identical value.
		/// </summary>
		public const string HLINK_EMAIL_SUBJECT = "?subject=";
		public const string HLINK_EXTERNAL_TYPE = "External";
		/// <summary>
		/// Separates the sheet from the cell in an in-workbook link location, so "Sheet2!B4" splits
		/// into "Sheet2" and "B4".
		/// </summary>
		public const string HLINK_DEST_DELIMITER = "!";
		/// <summary>
		/// Names of the SpreadsheetML hyperlink element and its attributes. The r:id value is a
		/// relationship Id looked up in the sheet's .rels part, while location carries an
		/// in-workbook destination.
		/// </summary>
		public const string XELEMENT_HLINK = "hyperlink";
		public const string ATTRIB_HLINK_REF = "ref";
		public const string ATTRIB_HLINK_RID = "r:id";
		public const string ATTRIB_LOCATION = "location";
		public const string ATTRIB_HLINK_DISPLAY = "display";
		public const string ATTRIB_HLINK_TOOLTIPS = "tooltip";
		public const string HLINK_EMAILSUBJECT = "?subject=";
		public const string INTERNAL_TYPE = "Internal";
		/// <summary>
		/// INTERNAL_TYPE and INTERNAL_CONST hold the same text, so either one matches.
		/// </summary>
		public const string INTERNAL_CONST = "Internal";
		public const string SUBADDRESS = "subaddress";
        #endregion
		#region -- ChartSheet --
		public const string CHARTSHEET_COLLECTION = "ChartSheetCollection";
		#endregion
		#region -- Chart --
		public const string CHART_TITLE_DEF_CHAR_FORMAT = "DefChartTitleRpr";
		public const string CHART_OBJECT = "Chart";
        public const string CHART_COLLECTION = "CHART_COLLECTION";
		public const string CHART_OBJECT_NEW= "ChartObject";
		public const string CHART_SUMMARY_OBJECT = "Chartsummary";
		public const string TITLE_RUN_COLLECTION = "TITLE_RUN_COLLECTION";
		public const string XAXIS_RUN_COLLECTION = "XAXIS_RUN_COLLECTION";
		public const string YAXIS_RUN_COLLECTION = "YAXIS_RUN_COLLECTION";
		public const string ZAXIS_RUN_COLLECTION = "ZAXIS_RUN_COLLECTION";
		public const string AXISRUNCOLLECTION = "AXIS_RUN_COLLECTION";
		public const string CHART_TITLE = "title";
		public const string CHART_XAXIS = "x-axis";
		public const string CHART_YAXIS = "y-axis";
		public const string CHART_ZAXIS = "z-axis";
		public const string CHART_AXIS = "axis";
		/// <summary>
		/// Holds a relationship-type URI, not a content type, so it matches a Relationship Type
		/// attribute and fits RELATION_TYPE_FILTER rather than CONTENT_TYPE_FILTER.
		/// </summary>
		public const string CHART_USERSHAPE_FILEMAP = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartUserShapes";
		#endregion
        #region -- SharedString --
        public const string DOCPROP = "DocumentProperty";
        public const string SHARED_STRING = "SharedString";
		public const string SHARED_STRING_COLLECTION = "StringobjectCollection";
		public const string SHARED_STRING_OBJECT = "SharedStringObject";
		public const string CONTAINERSTREAM_OBJECT = "ContainerStream";
		/// <summary>
		/// Holds the same value, "ContentStreamCollection", as COMMENT_COLLECTION_OBJECT, so keys
		/// built from either constant collide.
		/// </summary>
		public const string SHARED_STRING_OBJECT_COLLECTION = "ContentStreamCollection";
		public const string CHAR_PROPERTY = "CharProperty";
        public const string CHAR_RUN = "CharRun";
        public const string CHAR_RUN_COLLECTION = "CharRuns";
		/// <summary>
		/// Distinct from CHAR_RUN_COLLECTION: "CHAR_RUNCOLLECTION" against "CharRuns".
		/// </summary>
		public const string CHAR_RUNCOLLECTION = "CHAR_RUNCOLLECTION";
		public const string CHAR_FORMAT = "CharFormatting";
        public const string CHAR_PROP_WRAPPER = "CharPropertyWrapper";
        public const string INSERT_RUN = "Insert";
		public const string PHAR_RUN_COLLECTION = "ParaRuns";
        /// <summary>
        /// Distinct from PHAR_RUN_COLLECTION: "PARA_RUN_COLLECTION" against "ParaRuns".
        /// </summary>
        public const string PARA_RUN_COLLECTION = "PARA_RUN_COLLECTION";
        public const string PARA_RUN = "ParagraphRun";
        
		public const string PARA_PROPERTY = "ParagraphProperty";
		public const string PARA_FORMATTING = "ParagraphFormatting";
        public const string PARA_WRAPPER = "ParagraphWrapper";
        public const string PARA_PROP_WRAPPER = "ParagraphPropertyWrapper";
        /// <summary>
        /// Names carrying "a:" are qualified. Matching them by prefix needs "a" bound to
        /// DRAWINGML_NAMESPACE. DEF_PARAPROPERTY_NODE has no prefix, while
        /// DEF_PARAPROPERTY_NODE_CHART has one. PARAPROPERTY_NODE equals NODE_PARA_PROP.
        /// </summary>
        public const string PARAPROPERTY_NODE = "a:pPr";
        public const string DEF_PARAPROPERTY_NODE = "defpPr";
        public const string DEF_PARAPROPERTY_NODE_CHART = "a:defRPr";
        public const string ENDPARAPROPERTY_NODE = "a:endParaRPr";
        public const string PARABREAK_NODE = "a:br";
		public const string ENDPARAPROPERTY_OBJECT = "EndParagraphProperty";
        public const string BULLET_NORMAL_TYPE = "NormalType";
        public const string BULLET_NUMBER_TYPE = "NumberType";
        public const string BULLET_PICTURE_TYPE = "PictureType";
		public const string PARA_TYPE = "PARA_TYPE";
        public const string PARA_LINESPACE_TYPE = "percent";
        public const string REF_OBJECT_COLLECTION = "REF_OBJECT_COLLECTION";
        public const string REF_OBJECT = "RefObject";
        public const string OLE_OBJECT_COLLECTION = "OLE_OBJECT_COLLECTION";
		public const string OLE_OBJECT = "OleObject";
        public const string OLE_COLLECTION = "OLE_COLLECTION";
		public const string OLE_OBJECT_SUMMARY = "OLEObjectSummary";
		public const string XATTRIB_OLE_ALT = "alt";
		public const string XATTRIB_OLE_HREF = "href";
		public const string XATTRIB_OLE_TITLE = "title"; 
		#endregion
        #region -- Drawing --
        public const string CSHAPEPOINT = "ShapePoints";
		public const string SHAPE_OBJECT = "Shape";
		public const string DRAWING_OBJECT = "Drawing";		
		public const string TEXTBOX_OBJECT = "TextBox";
		public const string ALTERNATETEXT_OBJECT = "AltTextProperty";
		public const string HYPERLINK_OBJECT = "ObjectHyperLink";
		public const string DRAWING_COLLECTION = "DRAWING_COLLECTION";
		public const string SHAPE_COLLECTION = "SHAPE_COLLECTION";
		public const string SMARTART_COLLECTION = "SMARTART_COLLECTION";
		public const string CELL_COLLECTION = "CELL_COLLECTION";
		public const string WORKSHEET_COLLECTIONS = "WORKSHEET_COLLECTION";
		public const string PARA_COLLECTION = "PARA_COLLECTION";

		public const string PICTURE_OBJECT = "Picture";
		public const string CONNECTION_SHAPE_OBJECT = "ConnectionShape";

		public const string SMARTART_OBJECT = "SmartArt";
		public const string SMARTART_DATA_OBJECT = "SmartArtData";		
		public const string DIAGRAM_DATA_COLLECTION = "DIAGRAM_DATA_COLLECTION";
		public const string DIAGRAM_DATA_OBJECT = "DiagramData";
		public const string SMARTART_DATA_COLLECTION = "SMARTART_DATA_COLLECTION";
		public const string CONTAINERSTREAM_OBJECT_COLLECTION = "CONTAINERSTREAM_OBJECT_COLLECTION";
		//Word Art & group Shape
		public const string SHAPEGROUP_OBJECT = "ShapeGroup";
		public const string WORDART_OBJECT = "WordArt";
		//Equation of Chart
		public const string EQUATION = "Equation";
		public const string DEFINED_NAME_OBJECT = "DefinedName";
		//Comments
		public const string COMMENT_COLLECTION = "CommentCollection";
		/// <summary>
		/// Same text as SHARED_STRING_OBJECT_COLLECTION.
		/// </summary>
		public const string COMMENT_COLLECTION_OBJECT = "ContentStreamCollection";
		public const string COMMENT = "Comments"; 
		/// <summary>
		/// Same value as COMMENT_COLLECTION. PARAFORMAT below likewise equals PARA_FORMATTING.
		/// </summary>
		public const string COMMENTCOLLECTION = "CommentCollection";
		public const string AUTHOR = "CommentAuthor"; 
		public const string AUTHORCOLLECTION = "AUTHORCOLLECTION";
		public const string COMMENTSUMMARY = "CommentSummary";
		public const string COMMENTSUMMARYCOLLECTION = "CommentSummaryCollection";
		public const string PARAFORMAT = "ParagraphFormatting";
		public const string BREAKPARAOBJECT = "BreakParaObj";
		public const string DOC_COMMENT_COLLECTION = "DOCCOMMENTCOLL";
		public const string VML_DRAWING_COLLECTION = "VMLDRAWCOL";
		public const string COMMENT_WRAPPER = "CommentWrapper";
		public const string DEFAULT_FONT = "-";
        #endregion
        #region -- Characters --
            /// <summary>
            /// Two characters, CR then LF. Splitting or searching on this string does not match a
            /// lone "\n" or "\r".
            /// </summary>
            public const string CCARRIAGE_RETURN = "\r\n";
			public const string SOFTBREAK = "_x000a_";
			public const string LESSTHAN = "<";
			public const string LESSTHAN_CLOSING = "</";
            public const string GREATERTHAN = ">";
			public const string ZERO = "000";
			public const string ZEROZERO = "00";
		    public const string ZEROONE = "01"; 
			public const string ZEROTWO = "02"; 
			public const string ZEROTHREE = "03";
			public const string SINGLEZERO = "0";
			/// <summary>
			/// Six hex digits with no leading '#'. A parser that expects the '#' form needs it
			/// prepended.
			/// </summary>
			public const string DK2_RGB_COLOR = "1F497D";
			public const string LT2_RGB_COLOR = "EEECE1";
			public const int DEFAULT_STYLEID = 0;
		    public const string OLE_KEY_CONSTANT = "_x0000_s";
        #endregion
        #region -- File Paths --		
		//Config Path
		public const string FORWARD_FILE_PATH = "//root/forward/filemap";
		/// <summary>
		/// The leading "//" selects every matching root element anywhere in the configuration
		/// document, then all of its forward or backward filemap children.
		/// </summary>
		public const string BACKWARD_FILE_PATH = "//root/backward/filemap";	
		/// <summary>
		/// Relative Windows-style path that ends with a separator. Appending CONFIG_FILE directly
		/// gives "filters\office12\excel\Excel_XML_XSL_Mapping_Config.xml".
		/// </summary>
		public const string BASE_DIRECTORY = "filters\\office12\\excel\\";
		public const string CONFIG_FILE = "Excel_XML_XSL_Mapping_Config.xml";
		/// <summary>
		/// Starts with a backslash so that it can be appended to a folder path that has no trailing
		/// separator, for example "pkg" + this gives "pkg\[Content_Types].xml".
		/// </summary>
		public const string CONTENT_TYPE_XML = "\\[Content_Types].xml";
		public const string DATA_MANAGER_URN = "urn:DataManager";
		public const string CONTENT_TYPE_FILTER = "ns:Types/ns:Override[@ContentType='";
		public const string RELATION_TYPE_FILTER = "ns:Relationships/ns:Relationship[@Type='";
		/// <summary>
		/// Selects every relationship entry with no Type filter. RELATION_TYPE_FILTER plus a type
		/// URI plus XPATH_CLOSE_STRING narrows the selection to one type.
		/// </summary>
		public const string RELATION_FILTER = "ns:Relationships/ns:Relationship";
		public const string XPATH_CLOSE_STRING = "']";
		public const string ATTRIB_PART_NAME = "PartName";
		public const string ATTRIB_TARGET = "Target";
		public const string ATTRIB_TARGET_MODE = "TargetMode";
		public const string ATTRIB_TYPE = "Type";
		public const string ATTRIB_ID = "Id";
		public const string ATTRIB_CONTENT_TYPE = "ContentType";
		/// <summary>
		/// XML names are case-sensitive, so "type" here and "Type" in ATTRIB_TYPE match different
		/// attributes.
		/// </summary>
		public const string ATTRIB_STYPE = "type";
		public const string ATTRIB_XSLT = "xslt";
		public const string XATTRIB_TYPEFACE = "typeface";
		public const string XATTRIB_PITCHFAMILY = "pitchFamily";
		public const string XATTRIB_CHAR = "char";
		public const string XATTRIB_STARTLEVEL = "startAt";
		public const string XATTRIB_TABSIZE = "defTabSz";
		/// <summary>
		/// The values of r:embed and r:id are relationship Ids. They resolve only through the
		/// owning part's .rels entries, and ATTRIB_HLINK_RID has the same text as XATTRIB_RID.
		/// </summary>
		public const string XATTRIB_EMBED = "r:embed";
		public const string XATTRIB_RID = "r:id";
		public const string XATTRIB_SHAPE_HLINKCLICK = "a:hlinkClick";
		/// <summary>
		/// Declaring xmlns:r with RELATION_NAMESPACE and xmlns:a with DRAWINGML_NAMESPACE binds the
		/// "r:" and "a:" prefixes used by the qualified names in this class.
		/// </summary>
		public const string XATTRIB_XMLNS_CONSTANT = "xmlns:r";
		public const string XATTRIB_XMLNS_A_CONSTANT = "xmlns:a";
		public const string ATTRIB_CELL_TYPE = "celltype";
		public const string RELATION_NAMESPACE = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		public const string DRAWINGML_NAMESPACE = "http://schemas.openxmlformats.org/drawingml/2006/main";
		/// <summary>
		/// Values of the DrawingML algn attribute, named by ATTRIB_ALIGNMENT: left, right, centred
		/// and distributed.
		/// </summary>
		public const string ATTRIB_LEFT_ALIGN_VALUE = "l";
		public const string ATTRIB_RIGHT_ALIGN_VALUE = "r";
		public const string ATTRIB_CENTER_ALIGN_VALUE = "ctr";
		public const string ATTRIB_DIST_ALIGN_VALUE = "dist";
		public const string ATTRIB_ALIGNMENT = "algn";
		public const string ATTRIB_MARGIN_LEFT = "marL";
		public const string ATTRIB_MARGIN_RIGHT = "marR";
		public const string ATTRIB_INDENT = "indent";
		public const string ATTRIB_LEVEL = "lvl";
		public const string ATTRIB_RIGHTTOLEFT = "rtl";
		public const string ATTRIB_FONT_NAME = "fontName";
		public const string XELEMENT_LINE_SPACING = "a:lnSpc";
		public const string XELEMENT_SPACE_BEFORE = "a:spcBef";
		public const string XELEMENT_SPACE_AFTER = "a:spcAft";
		public const string XELEMENT_SPACE_POINTS = "a:spcPts";
		public const string XELEMENT_SPACE_PCT = "a:spcPct";
		/// <summary>
		/// Same value as XELEMENT_SPACE_POINTS. XELEMENT_SCHEME_CLR likewise equals
		/// NODE_SCHEME_COLOR.
		/// </summary>
		public const string XELEMENT_SPACE_PTS = "a:spcPts";
		public const string XELEMENT_BULLET_COLOR = "a:buClr";
		public const string XELEMENT_SCHEME_CLR = "a:schemeClr";
		public const string XELEMENT_BULLET_SIZE = "a:buSzPct";
		public const string XELEMENT_BULLET_FONT = "a:buFont";
		public const string XELEMENT_BULLET_CHAR = "a:buChar";
		public const string XELEMENT_BULLET_NUMBERED = "a:buAutoNum";
		public const string XELEMENT_BULLET_PICTURE = "a:buBlip";
		public const string XELEMENT_PICTURE = "a:blip";
		//.xml Attributes
		public const string SHEETNAME_REFERENCE = "SheetNameReference";
		public const string NODE_OVERRIDE = "Override";
		/// <summary>
		/// A Target beginning with "../" is resolved from the source part's folder, so
		/// "../drawings/drawing1.xml" seen from "xl/worksheets" resolves to
		/// "xl/drawings/drawing1.xml".
		/// </summary>
		public const string PARENT_DELIM = "../";
		public const string FILE_SEPARATE_DELIM = "/";
		/// <summary>
		/// Under the packaging convention, the relationships of "xl/workbook.xml" live at the
		/// folder + RELS_FOLDER + FILE_SEPARATE_DELIM + file name + RELS_FILE_EXT, which is
		/// "xl/_rels/workbook.xml.rels".
		/// </summary>
		public const string RELS_FOLDER = "/_rels";
		public const string RELS_FILE_EXT = ".rels";
        #endregion
        #region -- Themes --		  
		     public const string THEME_MAJOR_FONT = "a:majorFont";
			 public const string THEME_MINOR_FONT = "a:minorFont";
			 /// <summary>
			 /// Theme font references, used as typeface values in place of a real font name. They
			 /// point at the theme's major or minor font for the Latin, complex-script or East
			 /// Asian slot.
			 /// </summary>
			 public const string MAJOR_LATIN = "+mj-lt";
			 public const string MINOR_LATIN = "+mn-lt";
			 public const string MAJOR_CS = "+mj-cs";
			 public const string MINOR_CS = "+mn-cs";
			 public const string MAJOR_EA = "+mj-ea";
			 public const string MINOR_EA = "+mn-ea";
             #endregion
        #region -- FileMap/ContentType/Relationship --  
			
   			/// <summary>
   			/// Holds a relationship-type URI, while COMMENTS_FILEMAP and the other *_FILEMAP values
   			/// below are content types. The first kind pairs with RELATION_TYPE_FILTER and the
   			/// second with CONTENT_TYPE_FILTER.
   			/// </summary>
   			public const string COMMENT_SUMMARY_FILEMAP = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";
			public const string COMMENTS_FILEMAP = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml"; 
			/// <summary>
			/// Relationship-type URIs that match the Type attribute of entries in a .rels part.
			/// </summary>
			public const string COMMENTS_TYPE = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";
			public const string DRAWING_TYPE  = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/drawing";
			public const string CHART_TYPE  = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart";
			public const string PIVOTTABLE_TYPE = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable";
			public const string SLICER_TYPE = "http://schemas.microsoft.com/office/2007/relationships/slicer";
			/// <summary>
			/// Content types that match the ContentType attribute of Override entries in
			/// [Content_Types].xml.
			/// </summary>
			public const string DRAWING_FILEMAP  = "application/vnd.openxmlformats-officedocument.drawing+xml"; 
			public const string CHART_FILEMAP  = "application/vnd.openxmlformats-officedocument.drawingml.chart+xml";
			public const string CHARTSHEET_FILEMAP = "application/vnd.openxmlformats-officedocument.spreadsheetml.chartsheet+xml";
			public const string DIAGRAMDATA_FILEMAP = "application/vnd.openxmlformats-officedocument.drawingml.diagramData+xml";
			public const string CHARTDRAWING_FILEMAP = "application/vnd.openxmlformats-officedocument.drawingml.chartshapes+xml";
			public const string MACROSHEET_FILEMAP = "application/vnd.ms-excel.macrosheet+xml";
		#endregion
		#region -- Colors --
			/// <summary>
			/// DrawingML system colour names (windowText, window) and scheme colour names (bg1,
			/// bg2, tx1, tx2).
			/// </summary>
			public const string WINDOWS_TEXT_COLOR = "windowText";
			public const string WINDOW_COLOR = "window";
			public const string BG2_COLOR = "bg2";
			public const string	BG1_COLOR = "bg1";
			public const string TX2_COLOR = "tx2";
			public const string TX1_COLOR = "tx1";

			/// <summary>
			/// Paired by name with WINDOWS_TEXT_COLOR and WINDOW_COLOR above.
			/// </summary>
			public const string WINDOWS_TEXT_COLOR_VALUE = "1";
			public const string WINDOW_COLOR_VALUE = "0";
		 #endregion
		#region -- Delimiters --
		    public const string WORKBOOK_DEFTBLE_SHEET_DELIM = "!";
			/// <summary>
			/// A sheet name containing spaces is wrapped in single quotes in a reference, as in 'My
			/// Sheet'!A1, so the quote must be stripped before the sheet name is compared.
			/// </summary>
			public const string WORKBOOK_DEFTBLE_SPACE_DELIM = "'";
		    /// <summary>
		    /// Splitting "Sheet1!$A$1" on this two-character string gives "Sheet1" and "A$1",
		    /// because only the first dollar sign is consumed.
		    /// </summary>
		    public const string CELL_REFERENCE_DELIM = "!$";
			/// <summary>
			/// A char rather than a string, so it fits the char overloads of Split and IndexOf.
			/// </summary>
			public const char ATTRIB_DELIM_CHAR = ',';
			/// <summary>
			/// A five-character string despite its name. Splitting on it needs a string-array
			/// overload such as Split(new[] { KEYVALUE_DELIM_CHAR }, StringSplitOptions.None).
			/// </summary>
			public const string KEYVALUE_DELIM_CHAR = "@1234";
			
			public const string ATTRIBUTE_DELIM_CHAR = "Split\\u03a3\\u03a0\\u03a3\\u03a6\\u03a9BY";
			public const string ATTRIBUTE_ACTUAL_DELIM_CHAR = "Split\\u03a3\\u03a0\\u03a3\\u03a6\\u03a9BY";
		#endregion		 
		#region -- Config Settings --
		    public const string SETTING_RESIZETO_VISIBLE = "ResizeToVisible";
			public const string SETTING_HIDDEN_PROCESS = "HiddenContentProcessing";
		    public const string SETTING_DOCUMENTPROP_PROCESS = "DocumentPropertiesProcess";
		    public const string SETTING_COMMENT_PROCESS = "CommentProcessing";
		    public const string SETTING_HEADFOOT_PROCESS = "HeaderFooterProcessing";
		    public const string SETTING_DISPLAY_FORMATTING = "DisplayFormatting";
		    public const string SETTING_COLOR_ADAPTATION = "ColourAdaptation";
		    public const string SETTING_FONT_ADAPTATION = "FontAdaptation";
		    public const string SETTING_MIN_FONTSIZE = "MinFontSize";
		    public const string SETTING_MAX_FONTSIZE = "MaxFontSize";
		    public const string SETTING_SINGLE_SIZE = "SingleSize";
		    public const string SETTING_FONT_MAPPING = "FontMapping";
		    public const string SETTING_FONT_MAPPINGRULES = "FontMappingRules";
		    /// <summary>
		    /// The angle brackets are part of the key text, so the value differs from a plain
		    /// "AllFonts".
		    /// </summary>
		    public const string SETTING_ALLFONT = "<AllFonts>";
		    public const string SETTING_FONT = "Font";//key
		    public const string SETTING_APPLY_FONT = "ApplyFont";
		    public const string SETTING_SEGMENTATION_AFTER_BREAK_TAGS = "SegmentationAfterBreakTags";
		    public const string SETTING_BREAKTAG_TO_EXTERNAL = "BreakTagToExternal";
		    /// <summary>
		    /// Lower-case, unlike the other setting keys, so a case-sensitive lookup needs this
		    /// exact form.
		    /// </summary>
		    public const string SETTING_LCID = "lcid"; //actual key
		    public const string SETTING_LOGPATH = "LogPath";
		    public const string SETTING_LOGGING = "Logging";
        #endregion
        #region -- Data Validation --
            public const string PLUS_CONST = "+";
            public const string MINUS_CONST = "-";
            /// <summary>
            /// Char counterparts of PLUS_CONST and MINUS_CONST, for the char overloads such as
            /// TrimStart or StartsWith(char).
            /// </summary>
            public const char CHAR_PLUS_CONST = '+';
            public const char CHAR_MINUS_CONST = '-';
            /// <summary>
            /// Wrapping a fragment between these gives it the single root element that an XML
            /// parser requires when the fragment holds several sibling elements.
            /// </summary>
            public const string ROOT_START_ELEMENT = "<root>";
            public const string ROOT_END_ELEMENT = "</root>";
            public const string OPERATOR_TYPE = "operator";
            public const string PROMPTTITLE_TYPE = "promptTitle";
            public const string PROMPTMSG_TYPE = "prompt";
            public const string ERRORTITLE_TYPE = "errorTitle";
            public const string ERRORMSG_TYPE = "error";
            /// <summary>
            /// Element and attribute names of a SpreadsheetML dataValidation. An sqref value can
            /// list several ranges separated by spaces, such as "A1:A10 C1".
            /// </summary>
            public const string DATAVALIDATION_TYPE = "dataValidation";
            public const string DATAVALIDATIONS_TYPE = "DataValidations";
            public const string FORMULA1_TYPE = "formula1";
            public const string FORMULA2_TYPE = "formula2";
            public const string SQREF_TYPE = "sqref";
            public const string ALLOWBLANK_TYPE = "allowBlank";
            public const string SHOWINPUTMESSAGE_TYPE = "showInputMessage";
            public const string SHOWERRORMESSAGE_TYPE = "showErrorMessage";
        #endregion
        #region -- Header Footer --
            public const string HEADER_TYPE = "Header";
            public const string FOOTER_TYPE = "Footer";
            public const string HEADER_FOOTER = "HeaderFooter";
            public const string HEADER_FOOTER_COLLECTION = "HeaderFooterDetailsCollection";
            public const string HEADER_FOOTER_DETAIL = "HeaderFooterDetail";
            public const string HEADER_FOOTER_SUMMARY = "HeaderFooterSummay"; 
            /// <summary>
            /// HEADER_FOOTER, HEADER_FOOTER_COLL and FIELD_TYPE_HEADERFOOTER all hold
            /// "HeaderFooter", so they compare equal.
            /// </summary>
            public const string HEADER_FOOTER_COLL = "HeaderFooter";
			public const string CHARRUN_OBJECT = "BaseCharRun";
			public const string INSERT_OBJECT = "Insert";
			public const string CHARRUNANDINSERT_OBJECT = "Both";
			/// <summary>
			/// Segment names paired by position with the section codes "&amp;L", "&amp;C" and
			/// "&amp;R" further down.
			/// </summary>
			public const string SEGMENT_LEFT = "Left";
			public const string SEGMENT_CENTER = "Center"; 
			public const string SEGMENT_RIGHT = "Right";
			public const string FIELD_TYPE_HEADERFOOTER = "HeaderFooter";
			public const string HEADER_FOOTER_WRAPPER = "HeaderFooterWrapper";
			public const string HEADER_FOOTER_SUMMARY_WRAPPER = "HeaderFooterSummayWrapper";
			public const string FIELDNAME_DATE = "Date";
			public const string FIELDNAME_TIME = "Time";
			public const string FIELDNAME_PAGE = "Page";
			public const string FIELDNAME_PAGES = "Pages";
			public const string FIELDNAME_FILE = "File";
			public const string FIELDNAME_PATH = "Path";
			public const string FIELDNAME_TAB = "Tab";
			public const string FIELDNAME_PICTURE = "Picture";
			
			/// <summary>
			/// Each letter follows an ampersand in header or footer text and pairs with the
			/// FIELDNAME_* constant of the same suffix. For example, "&amp;P" is the page field and
			/// "&amp;N" the page count.
			/// </summary>
			public const string XATTRIB_FIELDNAME_DATE = "D";
			public const string XATTRIB_FIELDNAME_TIME = "T";
			public const string XATTRIB_FIELDNAME_PAGE = "P";
			public const string XATTRIB_FIELDNAME_PAGES = "N";
			public const string XATTRIB_FIELDNAME_FILE = "F";
			public const string XATTRIB_FIELDNAME_PATH = "Z";
			public const string XATTRIB_FIELDNAME_TAB = "A";
			public const string XATTRIB_FIELDNAME_PICTURE = "G";
        #endregion
        #region --Formatting--
			public const string BOLD = "Bold";
		    public const string ITALIC = "Italic";
			public const string REGULAR= "Regular";
			public const string STRIKE = "Strike";

			public const string ATTRIB_SUPERSCRIPT = "superscript";
			public const string ATTRIB_SUBSCRIPT = "subscript";

			public const string HREF_NS = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink"; 

			
        #endregion 
		  #region --Content--
			public const string XELEMENT_OPEN = "<";
			public const string XATTRIB_NAME = "name";
			public const string SPACE_VALUE = " ";
			public const string EQUAL_VALUE = "=";
			public const string XATTR_CLOSE = "\"";
			public const string XSTANDELEMENT_CLOSE = "/>";
			public const string XELEMENT_CLOSE = ">"; 
			public const string XELEMENT__CLOSE_START = "</";

			public const string OPEN_BRACKET = "[";

			public const string NODE_SHEET = "sheet";

			public const string ATTRIB_VAL_ON = "on";
			public const string ATTRIB_VAL_OFF = "off";
			/// <summary>
			/// Capitalised "Null", unlike SYSTEM_NULL_VALUE ("null"), so an ordinal comparison
			/// tells them apart.
			/// </summary>
			public const string ATTRIB_VAL_NULL = "Null";
			public const string ATTRIB_START_CHAR = "=\"";
			public const string NODE_COMMENT = "comment";
			public const string NODE_STYLE = "style";
			public const string XATTRIB_REF = "ref";
			public const string XATTRIB_AUTHORID = "authorId";
			public const string NODE_TEXT = "text";
			/// <summary>
			/// SpreadsheetML rich-text names (r, rPr, t) are unprefixed, while the shape-text
			/// equivalents (a:r, a:rPr, a:t) carry the DrawingML prefix.
			/// </summary>
			public const string NODE_RUN = "r";
			public const string NODE_SHAPE_RUN = "a:r";
			public const string NODE_PARA_RUN = "a:p";
			public const string NODE_CHAR_PROP = "rPr";
			public const string NODE_SHAPE_CHAR_PROP = "a:rPr";
			public const string NODE_PARA_PROP = "a:pPr";
			public const string NODE_CONTENT = "t";
			public const string NODE_SHAPE_CONTENT = "a:t";
			/// <summary>
			/// Setting xml:space to "preserve" on a t element keeps its leading and trailing
			/// whitespace when the XML is read back.
			/// </summary>
			public const string XML_SPACE_PRESERVE = "xml:space";
			public const string XATTRIB_PRESERVE = "preserve";
			
			public const string NODE_BOLD = "b";
			public const string NODE_SIZE = "sz";
			public const string NODE_COLOR = "color";
			public const string NODE_RUN_FONT = "rFont";
			public const string NODE_CHAR_SET = "charset";
			public const string NODE_ITALIC = "i";
			public const string NODE_STRIKE = "strike";
			public const string NODE_UNDERLINE = "u";
			public const string NODE_VERT_ALIGN = "vertAlign";

			/// <summary>
			/// Colour attributes on a SpreadsheetML color element. Only one of theme, rgb or
			/// indexed normally selects the colour, and tint adjusts a theme colour.
			/// </summary>
			public const string XATTRIB_VAL = "val";
			public const string XATTRIB_THEME = "theme";
			public const string XATTRIB_TINT = "tint";
			public const string XATTRIB_RGB = "rgb";
			public const string XATTRIB_INDEXED = "indexed";
			public const string NODE_FAMILY = "family";
			public const string NODE_CAPS = "cap";
			public const string NODE_SPACING = "spc";
			public const string NODE_EQUALIZE_CHARACTER_HEIGHT = "normalizeH";
			public const string NODE_BASELINE = "baseline";
			public const string NODE_SOLID_COLOR = "a:solidFill" ;
			public const string NODE_SRGB_COLOR = "a:srgbClr";
			public const string NODE_SCHEME_COLOR = "a:schemeClr";
			public const string NODE_UNDERLINE_COLOR = "a:uFill";
			public const string NODE_LATIN = "a:latin";
			public const string NODE_EA_FONT = "a:ea"; 
			public const string NODE_CS_FONT = "a:cs";
			public const string NODE_SYMBOL = "a:sym";
			public const string XATTR_TINT = "a:tint";
			public const string XATTRIB_CHARSET_VALUE = "1";
			public const string XATTRIB_FAMILY_VALUE = "1";
			public const string NODE_LUMMOD = "a:lumMod";
			public const string NODE_LUMOFF = "a:lumOff";

			public const string NODE_SHARED_STRING = "si";

			public const string NODE_HEADER_FOOTER = "headerFooter";
			public const string XATTRIB_DIFF_ODD_EVENT = "differentOddEven";
			public const string XATTRIB_DIFF_FIRST = "differentFirst";

			/// <summary>
			/// Raw section codes as they appear in header text. Written into XML without escaping,
			/// the ampersand makes the markup malformed, which is why the
			/// XATTRIB_HEADER_LEFT/RIGHT/CENTER forms hold "&amp;amp;L", "&amp;amp;R" and
			/// "&amp;amp;C".
			/// </summary>
			public const string XATTRIB_SEGMENT_LEFT = "&L";
			public const string XATTRIB_SEGMENT_RIGHT = "&R";
			public const string XATTRIB_SEGMENT_CENTER = "&C";
			public const string XATTRIB_AMPERSAND = "&amp;";
			public const string XATTRIB_COMMA = ",";

			/// <summary>
			/// Formatting codes written after an ampersand in header or footer text. "&amp;K" is
			/// followed by a colour value.
			/// </summary>
			public const string XATTRIB_HEADER_UNDERLINE_SINGLE = "U";
			public const string XATTRIB_HEADER_UNDERLINE_DOUBLE = "E";
			public const string XATTRIB_HEADER_STRIKE = "S";
			public const string XATTRIB_HEADER_SUPERSCRIPT = "X"; 
			public const string XATTRIB_HEADER_SUBSCRIPT = "Y";
			public const string XATTRIB_HEADER_COLOR = "K";
			public const string XATTRIB_HEADER_LEFT = "&amp;L";
			public const string XATTRIB_HEADER_RIGHT = "&amp;R";
			public const string XATTRIB_HEADER_CENTER = "&amp;C";
			public const string XATTRIB_HEADER_UPPER = "&amp;U";

			public const string XATTRIB_RELATIONSHIP = "Relationship";

			/// <summary>
			/// Compared against a character count. string.Length counts UTF-16 code units, so a
			/// character outside the Basic Multilingual Plane counts as two.
			/// </summary>
			public const int SHEET_NAME_LENGTH = 31;
			public const string HEADER_FOOTER_MAX = "01+000";

			public const string ORDER_EVEN_HEADER_STRING = "ccccc-";
			public const string ORDER_EVEN_FOOTER_STRING = "ddddd-";
			public const string ORDER_FIRST_HEADER_STRING = "eeeee-";
			public const string ORDER_FIRST_FOOTER_STRING = "fffff-";
			/// <summary>
			/// Child element names of SpreadsheetML headerFooter. The even and first variants apply
			/// only when differentOddEven or differentFirst is set on that element.
			/// </summary>
			public const string ODD_HEADER_TYPE = "oddHeader";
			public const string ODD_FOOTER_TYPE = "oddFooter";
			public const string EVEN_HEADER_TYPE = "evenHeader";
			public const string EVEN_FOOTER_TYPE = "evenFooter";
			public const string FIRST_HEADER_TYPE = "firstHeader";
			public const string FIRST_FOOTER_TYPE = "firstFooter";
			/// <summary>
			/// The message text repeats the number 255, so a change to the limit must also change
			/// the message.
			/// </summary>
			public const int HEADER_FOOTER_LENGTH = 255;
			public const string HEADER_FOOTER_LENGTH_EXCEPTION = "The header or footer cannot be longer than 255 characters including formatting tokens and other characters.";
			public const string AMPERSAND = "&";
			public const string XATTRIB_LANG = "lang";
			public const string XATTRIB_LANG_VALUE = "en-US";
			public const string WRITER_RELATIONSHIP_FILE =  "WriteRelationship.xsl";
		    
			public const string NODE_TEMPLATE = "template";
			public const string NODE_STANDALONE_UNDERLINE="u";
        #endregion
		#region --DrawingShapes--
			public const string SHAPE_WRAPPER = "ShapeWrapper";
			public const string TEXTBOX_WRAPPER = "TextBoxWrapper";
			public const string CONNECTION_SHAPE_WRAPPER = "ConnectionShapeWrapper";
			public const string PICTURE_WRAPPER = "PictureWrapper";
			public const string CHART_WRAPPER = "ChartWrapper";
			public const string WORDART_WRAPPER = "WordArtWrapper";
			public const string SMARTART_WRAPPER = "SmartArtWrapper";
			public const string SHAPEGROUP_WRAPPER = "ShapeGroupWrapper";
			public const string OLE_OBJECT_SUMMARY_WRAPPER = "OLEObjectSummaryWrapper";
			//Format Get
			public const long SHAPE_FORMAT_FONTSIZE_CONV = 100;
			/// <summary>
			/// DrawingML sz and spc values are in hundredths of a point, so sz="1100" divided by
			/// 100 gives 11 points.
			/// </summary>
			public const long SHAPE_FORMAT_CHAR_SPACE_CONV = 100;
			public const long SHAPE_FORMAT_CHAR_BASELINE_CONV = 1000;
			public const long SHAPE_FORMAT_PARA_LNSPC_CONV = 1000;
			public const long SHAPE_FORMAT_PARA_LNSPC_CONV_BACKWARD = 1000; 
			public const long SHAPE_FORMAT_PARA_SPC_CONV = 100;
			public const long SHAPE_FORMAT_PARA_MARGIN_CONV = 914400;
			public const long SHAPE_FORMAT_PARA_BULLETSIZE_CONV = 1000;
			public const long SHAPE_FORMAT_PARA_LEVEL_CONV = 100000;
			/// <summary>
			/// Evaluated at compile time with integer division: 30000 / 1000 is 30 and -25000 /
			/// 1000 is -25. These equal a baseline of 30000 or -25000 divided by
			/// SHAPE_FORMAT_CHAR_BASELINE_CONV.
			/// </summary>
			public const long SHAPE_FORMAT_SUPERSCRIPT = 30000 / 1000;
			public const long SHAPE_FORMAT_SUBSCRIPT = -25000 / 1000;

			public const string AUTOSHAPE_TYPE_SHAPE = "shape";
			public const string AUTOSHAPE_TYPE_CONNECTION_SHAPE = "connectionshape";
			public const string AUTOSHAPE_TYPE_PICTURE = "picture";
			public const string AUTOSHAPE_TYPE_OLEOBJECT = "oleobject";

			public const string AUTO_SHAPE = "SHAPE";

			public const string TAG_UNDERLINE_SINGLE = "single";
			public const string TAG_UNDERLINE_NONE = "none";
			public const string TAG_STRIKE_NO = "noStrike";
		    
			/// <summary>
			/// Paired tag and DrawingML underline values: "single" with "sng", "double" with "dbl"
			/// and "wavydouble" with "wavyDbl". The DrawingML values are case-sensitive.
			/// </summary>
			public const string FORMAT_UNDERLINE_SINGLE = "sng";
			public const string TAG_UNDERLINE_DOUBLE = "double";
			public const string FORMAT_UNDERLINE_DOUBLE = "dbl";
			public const string TAG_UNDERLINE_WAVY_DOUBLE = "wavydouble";
			public const string FORMAT_UNDERLINE_WAVY_DOUBLE = "wavyDbl";
			public const string FORMAT_UNDERLINE_VALUE = "u";
        #endregion
		#region --Minimum Fontsize--
			/// <summary>
			/// MIN_FONT_SIZE, MAX_FONT_SIZE and SINGLE_FONT_SIZE hold the same keys as
			/// SETTING_MIN_FONTSIZE, SETTING_MAX_FONTSIZE and SETTING_SINGLE_SIZE. The defaults
			/// below are strings and must be parsed before any numeric comparison.
			/// </summary>
			public const string MIN_FONT_SIZE="MinFontSize";
			public const string MAX_FONT_SIZE="MaxFontSize";
			public const string SINGLE_FONT_SIZE="SingleSize";
			public const string MIN_FONT_SIZE_DEF_VALUE="20";
			public const string MAX_FONT_SIZE_DEF_VALUE="40";
			public const string SINGLE_FONT_SIZE_DEF_VALUE="40";	
		#endregion
		#region--Tables--
			public const string TABLE_COLLECTION="tableCollection";
			public const string SLICER_COLLECTION="SlicerCollection";
			public const string SLICERCACHE_COLLECTION="slicerCacheCollection";
			public const string PIVOT_TABLE_COLLECTION="pivottableCollection";
			public const string PIVOT_CACHEDEFINITON_COLLECTION="pivotCacheDefinitionCollection";
			public const string TABLE="Table";
			public const string TABLE_PART="TablePart";
			public const string SLICERCACHE="SlicerCache";
			public const string PIVOTTABLE="PivotTable";
			public const string PIVOTCACHEDEFINITION="PivotCacheDefinition";
			public const string TABLE_COLUMN_COLLECTION="TABLE_COLUMN_COLLECTION";
			public const string SLICERS_SLICER_COLLECTION="SLICER_COLLECTION";
			public const string CACHEFIELDS_COLLECTION="CACHEFIELDS_COLLECTION";
			public const string TABLE_COLUMN="TableColumn";
			public const string SLICER="Slicer";	
			public const string CACHE_FIELD="CacheField";	
			public const string SLICERS="Slicers";	
			public const string WORDART_FORMAT="IsWordArtFormating";

		#endregion

		//Chart Label
		public static string CHART_LABEL = "chartlabel";
        /// <summary>
        /// Unlike the rest of the class, these are static fields, not consts. They are read at run
        /// time, can be reassigned because they are public and not readonly, and cannot serve as
        /// case labels or attribute arguments.
        /// </summary>
        public static string CHART_LABEL_COLLECTION = "chartlabelcollection";
        public static string CHART_LABEL_WRAPPER = "ChartLabelWrapper";
    }
}
