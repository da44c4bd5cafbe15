using System;
using System.Xml.XPath;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.WordOpenXml;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Wraps one style element. StyleXml changes that element in place, so later reads return the
    /// already changed XML.
    /// </summary>
    internal class Style : AbstractResource
    {
        private XPathNavigator propertyNode;

        private Settings _Settings;

        internal override void SetAttribute(object node, AbstractResource root, bool isAnExtractProcess)
        {
            propertyNode = GetNavigator(node);
        }

        public override void ApplySetting(Settings settings)
        {
            _Settings = settings;
        }

        /// <summary>
        /// Property style output
        /// </summary>
        public string StyleXml
        {
            get
            {
                //Assume the source language is left to right language and the target language is right to left language, if the content restriction is set for 
                //extracting only source, then no modification is required.
                if (_Settings.ContentRestriction.Equals("Source") || !_Settings.TargetIsRightToLeft)
                {
                    return propertyNode.OuterXml;
                }
                else //Or update the style for right to left language and return the modified outer xml string
                {
                    UpdateLangElementBidiAttributeToTargetLanguage();
                    //if styletype is paragraph then pPr and rPr nodes need to be modified
                    string styleType = propertyNode.GetAttribute("type", propertyNode.NamespaceURI);
                    // Character, table and numbering styles get only the language change; pPr and
                    // rPr markers are added only for paragraph styles.
                    if (string.IsNullOrEmpty(styleType) || !styleType.Equals("paragraph"))
                    {
                        return propertyNode.OuterXml;
                    }
                    // Both helpers expect the navigator on the style element and leave it there,
                    // so their order is free and OuterXml is read from the style node.
                    UpdatePprForRightToLeftLanguage();
                    UpdateRprForRightToLeftLanguage();
                    return propertyNode.OuterXml;
                }
            }
        }

        //No solution for Interface method when we want to call Ad-hoc method
        // from the general DataAccess interface.
        public override void SetSegmentId(string segmentId) { }

        public override void SetContext(string contextName, AbstractResource value) { }

        public override void SetContextList(string listName) { }

        public override void SetContextTable(string tableName) { }

        public override AbstractResource GetContext(string contextName) { return null; }

        private void UpdateLangElementBidiAttributeToTargetLanguage()
        {
            if (!propertyNode.MoveToChild("rPr", propertyNode.NamespaceURI))
            {
                return;
            }
            if (!propertyNode.MoveToChild("lang", propertyNode.NamespaceURI))
            {
                propertyNode.MoveToParent();
                return;
            }
            // Only an existing bidi attribute is rewritten; none is added. Each early return first
            // climbs back up exactly as many levels as it went down, so the navigator is left on
            // the style element.
            if (!propertyNode.MoveToAttribute("bidi", propertyNode.NamespaceURI))
            {
                propertyNode.MoveToParent();
                propertyNode.MoveToParent();
                return;
            }
                     
            // The bidi attribute takes the target language code as its value.
            propertyNode.SetValue(_Settings.TargetLanguage);
            propertyNode.MoveToParent();
            propertyNode.MoveToParent();
            // Three steps up: attribute to lang, lang to rPr, rPr to the style element.
            propertyNode.MoveToParent();
        }

        private void UpdatePprForRightToLeftLanguage()
        {
            //no pPr child
            if (!propertyNode.MoveToChild("pPr", propertyNode.NamespaceURI))
            {
                Util.AddPprToStyleNode(propertyNode);
                // The new pPr element has only the bidi marker, so it is appended directly instead
                // of going through AddBidiToPprNode.
                propertyNode.MoveToChild("pPr", propertyNode.NamespaceURI);
                propertyNode.AppendChild("<w:bidi/>");
                propertyNode.MoveToParent();
                return;
            }
            Util.AddBidiToPprNode(propertyNode);
            propertyNode.MoveToParent();
        }

        private void UpdateRprForRightToLeftLanguage()
        {
            //no rPr child
            if (!propertyNode.MoveToChild("rPr", propertyNode.NamespaceURI))
            {
                Util.AddRprToStyleNode(propertyNode);
                // The new rPr element has only the rtl marker, so it is appended directly.
                propertyNode.MoveToChild("rPr", propertyNode.NamespaceURI);
                propertyNode.AppendChild("<w:rtl/>");
                propertyNode.MoveToParent();
                return;
            }
            Util.AddRtlToRunPropertyNode(propertyNode);
            propertyNode.MoveToParent();
        }
    }
}
