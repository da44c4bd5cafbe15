using System;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A special character of a story's Content element, which InDesign writes as a processing instruction: an
    /// "ACE" marker (indent to here, right indent tab, end nested style, page number, section marker, ...) or another.
    /// </summary>
    public class CSpecialTag : AItem
    {
        private const string AceTarget = "ACE";

        public CSpecialTag(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The number of an ACE marker ("7" for indent to here), else null.</summary>
        public string AceValue { get; set; }

        /// <summary>
        /// Keeps the processing instruction.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            TagContent = curNav.OuterXml;
            AceValue = curNav.NodeType == XPathNodeType.ProcessingInstruction && curNav.Name == AceTarget ? curNav.Value.Trim() : null;
        }

        /// <summary>
        /// The processing instruction an ACE tag stands for (&lt;ace value="7"/&gt;), or null where the tag is none.
        /// </summary>
        public static string GetProcessingInstruction(XPathNavigator aceTag)
        {
            if (aceTag.Name != IdmlConstants.ACE_TAG)
            {
                return null;
            }
            var value = aceTag.GetAttribute(IdmlConstants.ATTRIB_VALUE, string.Empty);
            return string.IsNullOrEmpty(value) ? null : string.Format(CultureInfo.InvariantCulture, "<?{0} {1}?>", AceTarget, value);
        }

        /// <summary>
        /// An ACE marker is shown by its value (&lt;ace value="7"/&gt;), which writes it back wherever the translator
        /// puts it; another instruction by the item's unique id.
        /// </summary>
        public override string GetStartTagContent()
        {
            return AceValue != null
                ? string.Format(CultureInfo.InvariantCulture, IdmlConstants.ACE_TAG_FORMAT, AceValue)
                : string.Format(CultureInfo.InvariantCulture, IdmlConstants.PLACEHOLDER_FORMATWITHATTR, IdmlConstants.ACE_TAG,
                    string.Format(CultureInfo.InvariantCulture, IdmlConstants.AttribFormat, IdmlConstants.ATTRIB_UNIQUE_ID, UniqueId));
        }

        public override string GetDisplayText()
        {
            switch (AceValue)
            {
                case IdmlConstants.ACE_INDENT:
                    return IdmlConstants.DISPLAY_TEXT_INDENT;
                case IdmlConstants.ACE_RIGHT_INDENT:
                    return IdmlConstants.DISPLAY_TEXT_RIGHT_INDENT;
                case IdmlConstants.ACE_END_NESTEDSTYLE:
                    return IdmlConstants.DISPLAY_TEXT_END_NESTED_STYLE;
                case IdmlConstants.ACE_SECTION_MARKER:
                    return IdmlConstants.DISPLAY_TEXT_SECTION_MARKER;
                case IdmlConstants.ACE_START_ENDNOTE_FOOTNOTEREF:
                    return IdmlConstants.DISPLAY_TEXT_ENDNOTE_FOOTNOTE_REF;
                case IdmlConstants.ACE_AUTO_PAGE_NUMBER:
                    return IdmlConstants.DISPLAY_TEXT_AUTO_PAGE_NUMBER;
                case null:
                    return IdmlConstants.ACE_TAG;
                default:
                    return IdmlConstants.ACE_TAG + " " + AceValue;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitSpecialTag(this);
        }

        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            writer.Write(IdmlConstants.CONTENT_START_TAG);
            writer.Write(TagContent);
            writer.Write(IdmlConstants.CONTENT_END_TAG);
        }
    }
}
