using System;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Endnote reference mark that keeps custom mark text apart from the translatable content and
    /// restores it on rebuild.
    /// </summary>
    internal class EndnoteReference : AbstractItemReference
    {
        #region Properties

        // Specifies the exact text that appears inside an endnote reference mark when
        // the customMarkFollows attribute is not specified and the corresponding endnote is
        // displayed in the main text. If this element is omitted, the endnote reference mark consists of
        // text corresponding to the number or letter scheme specified in the settings part. On the other
        // hand, if this element specifies no text, the endnote reference is blank.
        public string CustomMarkText { get; set; }
        #endregion

        public override FrameworkProperties GetPlaceholderTagProperties()
        {
            // Ids starting with an underscore keep the base properties; other non-empty ids stay
            // with the surrounding text when segmented.
            FrameworkProperties properties = base.GetPlaceholderTagProperties();
            if (!String.IsNullOrEmpty(Id) &&
                !Id.StartsWith("_", StringComparison.OrdinalIgnoreCase))
            {
                properties.SegmentationHint = SegmentationType.IncludeWithText;
            }

            return properties;
        }

        protected override void ConstructInnerXml(System.Text.StringBuilder stringBuilder, IVisitable resource)
        {
            //If there is no CustomMarkText, then ReferenceNode already includes it
            if (String.IsNullOrEmpty(CustomMarkText))
            {
                base.ConstructInnerXml(stringBuilder, resource);
            }
            else
            {
                // The custom mark text is written after the reference node, since the text was
                // emptied in the source during extraction.
                base.ConstructInnerXml(stringBuilder, resource);
                stringBuilder.Append("<w:t>");
                stringBuilder.Append(CustomMarkText);
                stringBuilder.Append("</w:t>");
            }
        }

        internal override void SetAttribute(object node, AbstractResource root, bool isAnExtractProcess)
        {
            XPathNavigator nav = GetNavigator(node);
            string nodeOuterXml = nav.OuterXml;
            //Is there a CustomMarkText?
            if (nodeOuterXml.Contains("w:customMarkFollows"))
            {
                // Only the first w:t under the node is taken as the custom mark text.
                XPathNodeIterator textIterator = nav.Select("w:t", GetNamespaceManager(nav));
                if (textIterator.MoveNext())
                {
                    // The text is copied before it is emptied, so the rebuild can write it back.
                    CustomMarkText = textIterator.Current.InnerXml;
                    //At this stage t should not be translatable
                    textIterator.Current.SetValue(string.Empty);
                }
            }

            var nodeIterator = nav.Select("w:endnoteReference", GetNamespaceManager(nav));
            if (nodeIterator.MoveNext())
            {
                ReferenceNode = nodeIterator.Current.OuterXml;
            }
            else
            {
                // The endnoteRef form is used only when no endnoteReference child exists; if
                // neither exists, ReferenceNode is left unchanged.
                nodeIterator = nav.Select("w:endnoteRef", GetNamespaceManager(nav));
                if (nodeIterator.MoveNext())
                {
                    ReferenceNode = nodeIterator.Current.OuterXml;
                }
            }
        }
    }
}
