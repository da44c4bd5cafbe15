/*
 * Holds string constants shared by the Excel file writer and preview writer. These are lowercase
 * element and attribute names for sheet text, drawings, headers and footers, message texts for
 * rejected worksheet names or a source and target mismatch, and pairs of raw characters with their
 * XML entity forms.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter
{
    internal class WriterConst
    {
        // Sheets
        public const string NODE_CHAR = "cf"; 
        /// <summary>
        /// Like NODE_CHAR above, these are plain lowercase names, so they are compared by exact
        /// spelling.
        /// </summary>
        public const string BR_CHAR = "br";
        public const string SYMBOL_CHAR = "symbol";

        //Drawings
        public const string ALTERNATIVETEXT = "alternativetext";
        public const string HLINKBLOCK = "hlinkblock";
        public const string HYPERLINK = "hyperlink";
        public const string ADDRESS = "address";
        public const string SCREENTIP = "screentip";
        public const string EMAIL = "emailsubject";

        public const string COPYVISITOR_MISMATCH_EXCEPTION = "The target document cannot be created because a mismatch with the source document has been detected.";

        /// <summary>
        /// The start and end parts are meant to enclose the translated sheet name, giving a message
        /// that cites Excel's 31-character limit.
        /// </summary>
        public const string SHEET_LENGTH_EXCEED_START_EXCEPTION = "The translated text length for the worksheet name (";
        public const string SHEET_LENGTH_EXCEED_END_EXCEPTION = ") is longer than the allowed 31 characters. Please change the text and try again.";
        public const string SHEET_NAME_START_EXCEPTION = "The worksheet name uses imported data from an external source, therefore the sheet name cannot be changed for the following sheet: "; 
        public const string SHEET_NAME_FUNCTION_START_EXCEPTION = "The worksheet contains a function. Therefore the sheet name could not be changed for the following sheet: ";
        public const string SHEET_NAME_CHART_START_EXCEPTION = "The worksheet uses data in charts; therefore the sheet name could not be changed for the following sheet: ";
		/// <summary>
		/// Each of these messages ends with "sheet: ", so the sheet name is expected to be appended
		/// directly after it.
		/// </summary>
		public const string SHEET_NAME_EMPTY_EXCEPTION = "The worksheet cannot be empty for the following sheet: ";
		//ms office 2007 does not allow to keep ":\\/?*[]" characters in sheet name. So check and throw exception if invalid character found
		public const string SHEET_NAME_HAS_INVALID_CHARACTER = "The worksheet name has invalid characters like :\\/?*[] for the following sheet: ";
		public const string SHEET_NAME_HAS_QUOT_BEGIN_END = "The worksheet name has invalid character Quot at the start or end for the following sheet: ";
        /// <summary>
        /// The duplicated name goes between this prefix and SHEET_NAME_USED_MULTIPLE_TIMES.
        /// </summary>
        public const string DUPLICATE_SHEET_NAME_EXCEPTION = "The Worksheet name must be unique, the ";
        public const string SHEET_NAME_USED_MULTIPLE_TIMES = " is used multiple times.";

        /// <summary>
        /// Each HTML_SPC_ value is paired with the XML_UNDERS_ entity that stands for it in XML
        /// text, for example "&lt;" with "&amp;lt;".
        /// </summary>
        public const string HTML_SPC_AMPER="&";
        public const string XML_UNDERS_AMPER="&amp;";
        public const string HTML_SPC_GRTHN=">";
        public const string XML_UNDERS_GRTHN="&gt;";
        public const string HTML_SPC_LESSTHN="<";
        public const string XML_UNDERS_LESSTHN="&lt;";
        public const string HTML_SPC_QUOTE="\"";
        public const string XML_UNDERS_QUOTE="&quot;";

        public const string NODE_LEFTHEADER="leftheader";
		public const string NODE_CENTERHEADER="centerheader";
		public const string NODE_RIGHTHEADER="rightheader";
		public const string NODE_LEFTFOOTER="leftfooter";
		public const string NODE_CENTERFOOTER="centerfooter";
		public const string NODE_RIGHTFOOTER="rightfooter";
		public const string NODE_FILED="field";
        public const string ATTRIB_VALUE="value";
		// - The used [ and ] characters in header/footer tags should be encoded 
		public const string BRACK_OPEN="[";
		public const string BRACK_CLOSE="]";

        /// <summary>
        /// The backslash and forward slash as one-character strings.
        /// </summary>
        public const string STR_BACKSLASH = @"\";
        public const string STR_FRONTSLASH = @"/";

        /// <summary>
        /// Unlike the other members, this is a static field rather than a const.
        /// </summary>
        public static string ATTRIB_ID = "id";

        public const string UNIQUE_ID = "uniqueid";

        public const string EQUATION_REFERENCE = "equationreference";

        /// <summary>
        /// A private constructor keeps the class from being instantiated, so it only serves its
        /// constants.
        /// </summary>
        private WriterConst(){}
    }
}
