/*
 * Models a footnote reference run. SetAttribute reads the run's XML to capture an optional custom
 * mark text and the serialized reference element. ConstructInnerXml writes that mark back as a w:t
 * element after the base content. GetPlaceholderTagProperties lets references with ordinary ids
 * stay with the surrounding text. SetAttribute has to run before the other two methods can see the
 * captured values.
 */
using System;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Basic;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    internal class FootnoteReference : AbstractItemReference
    {
        #region Properties
        public string CustomMarkText { get; set; }
        public bool CustomMarkFollowsAttributeValueIsTrue { get; set; }
        #endregion

        #region Overrides of AbstractItemReference
        public override FrameworkProperties GetPlaceholderTagProperties()
        {
            var properties = base.GetPlaceholderTagProperties();
            // An empty id or one starting with an underscore keeps the base segmentation hint. An
            // id such as "3" gets IncludeWithText.
            if (!string.IsNullOrEmpty(Id) && !Id.StartsWith("_", StringComparison.OrdinalIgnoreCase))
            {
                properties.SegmentationHint = SegmentationType.IncludeWithText;
            }
            return properties;
        }

        protected override void ConstructInnerXml(StringBuilder stringBuilder, IVisitable resource)
        {
            // The base content is always written. The mark is appended as w:t only when there is
            // mark text and the follows flag is true.
            if (string.IsNullOrEmpty(CustomMarkText))
            {
                base.ConstructInnerXml(stringBuilder, resource);
                return;
            }

            base.ConstructInnerXml(stringBuilder, resource);
            if (CustomMarkFollowsAttributeValueIsTrue)
            {
                stringBuilder.Append("<w:t>");
                stringBuilder.Append(CustomMarkText);
                stringBuilder.Append("</w:t>");
            }
        }
        internal override void SetAttribute(object node, AbstractResource root, bool isAnExtractProcess)
        {
            XPathNavigator nav = GetNavigator(node);
            string innerXml = nav.OuterXml;
            // This is a plain text search on the outer XML; the mark is captured only when the
            // attribute value is true.
            if (innerXml.Contains("w:customMarkFollows"))
            {
                // The attribute may sit on any descendant. When it is missing, the value is an
                // empty string, which counts as false. Only "1", "true" or "on" (case-insensitive)
                // set the flag, so "0" or "false" leave it false.
                XPathNavigator followsNav = nav.SelectSingleNode(".//@w:customMarkFollows", GetNamespaceManager(nav));
                string followsValue = followsNav == null ? string.Empty : followsNav.Value;
                CustomMarkFollowsAttributeValueIsTrue = followsValue == "1" ||
                    followsValue.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                    followsValue.Equals("on", StringComparison.OrdinalIgnoreCase);
                XPathNodeIterator refIterator =
                     nav.Select("w:t", GetNamespaceManager(nav));
                // Only the first direct w:t child of the run is taken as the mark.
                // ConstructInnerXml re-emits it later.
                if (CustomMarkFollowsAttributeValueIsTrue && refIterator.MoveNext())
                {
                    CustomMarkText = refIterator.Current.InnerXml;
                    refIterator.Current.SetValue(string.Empty); // remove the node content here
                }
            }
            // w:footnoteReference is preferred, and w:footnoteRef is tried only when it is absent.
            // If neither is found, ReferenceNode keeps its previous value.
            XPathNodeIterator iterator = nav.Select(@"w:footnoteReference", GetNamespaceManager(nav));
            if (iterator.MoveNext())
                ReferenceNode = iterator.Current.OuterXml;
            else
            {
                iterator = nav.Select(@"w:footnoteRef", GetNamespaceManager(nav));
                if (iterator.MoveNext())
                    ReferenceNode = iterator.Current.OuterXml;
            }
        }
        #endregion
    }
}
