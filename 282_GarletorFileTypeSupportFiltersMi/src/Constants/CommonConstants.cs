/*
 * Collects shared WordprocessingML names used across the filter: element and attribute names,
 * prebuilt start and end tags, placeholder tags, format strings and metadata keys. It also builds
 * one combined list of known formatting entities from other constant classes. Finally, it lists
 * the elements that may appear inside a paragraph.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class CommonConstants
    {
        public const char SpaceChar = ' ';
        public const char QuotationChar = '"';
        /// <summary>
        /// The backslash character.
        /// </summary>
        public const char EscapeChar = '\\';

        public const string Run = "w:r";
        public const string RunStart = "<w:r>";
        public const string RunEnd = "</w:r>";
        public const string Text = "w:t";
        public const string TextStart = "<w:t>";
        /// <summary>
        /// xml:space="preserve" keeps leading and trailing spaces in the run text when the XML is
        /// read.
        /// </summary>
        public const string TextSpacePreserveStartTag = "<w:t xml:space=\"preserve\">";
        public const string TextEnd = "</w:t>";
        /// <summary>
        /// Start and end tags for deleted text inside a tracked deletion, written with space
        /// preservation.
        /// </summary>
        public const string DelTextSpacePreserveStartTag = "<w:delText xml:space=\"preserve\">";
        public const string DelTextEndTag = "</w:delText>";
        public const string RunProperties = "w:rPr";
        public const string RunPropertiesStart = "<w:rPr>";
        public const string RunPropertiesEnd = "</w:rPr>";
        public const string ParagraphProperties = "w:pPr";
        public const string NumberingProperties = "w:numPr";
        public const string ParagraphPropertiesStart = "<w:pPr>";
        public const string ParagraphPropertiesEnd = "</w:pPr>";
        /// <summary>
        /// The w:id attribute name.
        /// </summary>
        public const string WordIdAttribute = "w:id";

        public const string HyperlinkName = "hyperlink";
        public const string WordHyperlinkName = "w:hyperlink";
        public const string WordSmartTagName = "w:smartTag";

        public const string Style = "w:style";
        public const string Paragraph = "w:p";
        public const string Table = "w:tbl";
        public const string TableRow = "w:tr";
        public const string TableCell = "w:tc";
        public const string ValueAttr = "w:val";
        /// <summary>
        /// Same val attribute name as above, but in the w14 namespace prefix.
        /// </summary>
        public const string Word14ValueAttr = "w14:val";
        public const string Header = "w:hdr";
        public const string ParagraphStyle = "w:pStyle";
        public const string Name = "w:name";
        public const string Footer = "w:ftr";
        public const string Document = "w:document";
        public const string Body = "w:body";
        public const string Styles = "w:styles";
        public const string TextBoxContent = "w:txbxContent";
        public const string Tab = "w:tab";
        public const string NumberingId = "w:numId";

        /// <summary>
        /// Self-closing placeholder tag, with its display text and the Word element name w:ptab
        /// that follows it.
        /// </summary>
        public const string PositionalTabTag = "<positionaltab/>";
        public const string PositionalTab = "pos tab";
        public const string WordPositionalTab = "w:ptab";
        /// <summary>
        /// Attribute names used on the w:ptab element.
        /// </summary>
        public const string AlignmentAttribute = "w:alignment";
        public const string RelativeToAttribute = "w:relativeTo";
        public const string LeaderAttribute = "w:leader";
        
        /// <summary>
        /// Key names kept as plain strings for lookups.
        /// </summary>
        public const string KeepAsReference = "KeepAsReference";
        public const string ReferenceContent = "ReferenceContent";

        public const string DummyStartTagName = "<dummy>";
        public const string DummyEndTagName = "</dummy>";
        /// <summary>
        /// Composite format strings; string.Format(GenericStartTag, "w:p") gives "&lt;w:p&gt;" and
        /// string.Format(GenericEndTag, "w:p") gives "&lt;/w:p&gt;".
        /// </summary>
        public const string GenericStartTag = "<{0}>";
        public const string GenericEndTag = "</{0}>";
        public const string DocxExtension = ".docx";
        public const string GarletorAutoCloned = "GARLETOR:AutoCloned";
        /// <summary>
        /// Same literal that the test comment and revision date providers return.
        /// </summary>
        public const string FakeDate = "2012-11-22T14:33:33Z";
        public const string Parent = "Parent";

        /// <summary>
        /// Built once during type initialization by joining three sequences in order: formatting
        /// entities, drawing formatting entities, then supported drawing run property attributes.
        /// Concat keeps duplicates, and ToList takes a single snapshot. The values come from static
        /// fields of other classes, so those fields must already be set when this class
        /// initializes.
        /// </summary>
        public static readonly IList<string> AllKnownEntities = FormattingConstants.KnownEntities
                                                                   .Concat(DrawingFormattingConstants.KnownEntities)
                                                                   .Concat(DrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes)
                                                                   .ToList();

        /// <summary>
        /// Paragraph content - <see href="http://www.microsoft.com/en-us/download/confirmation.aspx?id=14797"/>
        /// </summary>
        public static readonly string[] ParagraphContent =
            new[]
                {
                    "m:acc", "m:bar", "w:dir", "w:bdo", "w:bookmarkStart",
                    "w:bookmarkEnd", "m:borderBox", "m:box", "w:commentRangeStart",
                    "w:commentRangeEnd", "w:contentPart", "w14:customXmlConflictDelRangeStart",
                    "w14:customXmlConflictDelRangeEnd", "w14:customXmlConflictInsRangeStart", "w14:customXmlConflictInsRangeEnd",
                    "w:customXmlDelRangeStart", "w:customXmlDelRangeEnd", "w:customXmlInsRangeStart", "w:customXmlInsRangeEnd",
                    "w:customXmlMoveFromRangeStart", "w:customXmlMoveFromRangeEnd", "w:customXmlMoveToRangeStart",
                    "w:customXmlMoveToRangeEnd", "w:customXml", "w:del", "m:d", "m:eqArr", "m:f",
                    "m:groupChr", "w:hyperlink", "w:ins", "m:limLow", "m:limUpp", "m:func", "m:m",
                    "w:moveFromRangeStart", "w:moveFromRangeEnd", "w:moveFrom", "w:moveToRangeStart", "w:moveToRangeEnd",
                    "w:moveTo", "m:nary", "m:oMath", "m:oMathPara", "w:pPr", "w:permEnd", "w:permStart",
                    "m:phant", "m:sPre", "w:proofErr", "m:rad", "m:r", "w:r", "w14:conflictDel", "w14:conflictIns",
                    "w:sdt", "w:fldSimple", "w:smartTag", "w:subDoc", "m:sSub", "m:sSubSup", "m:sSup",
                };
    }
}
