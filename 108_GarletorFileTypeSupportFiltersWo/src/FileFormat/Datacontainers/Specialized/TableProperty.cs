/*
 * Wraps a table-property XML node and keeps its bidiVisual child in step with the target language
 * direction. SetAttribute stores a navigator on the node and ApplySetting stores the settings;
 * both must run before UpdatePropertyNode. UpdatePropertyNode adds bidiVisual for right-to-left
 * targets, removes it otherwise, and leaves the node alone for source-only extraction.
 * PropertyNode then returns the node's outer XML.
 */
using System;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.WordOpenXml;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    internal class TableProperty : AbstractResource
    {
        private Settings _Settings;

        private XPathNavigator propertyNavigator;

        internal override void SetAttribute(object node, AbstractResource root, bool isAnExtractProcess)
        {
            propertyNavigator = GetNavigator(node);
        }

        public override void ApplySetting(Settings settings)
        {
            _Settings = settings;
        }

        public void UpdatePropertyNode()
        {
            //do not change for source extraction
            if (_Settings.ContentRestriction.Equals("Source"))
            {
                return;
            }

            //if ont child element found
            if (propertyNavigator.MoveToChild("bidiVisual", propertyNavigator.NamespaceURI))
            {
                if (_Settings.TargetIsRightToLeft)
                {
                    // Returns to the property node so PropertyNode serialises the whole node, not
                    // just bidiVisual.
                    propertyNavigator.MoveToParent();
                    return;
                }
                // DeleteSelf leaves the navigator on the parent, so no MoveToParent is needed
                // here.
                propertyNavigator.DeleteSelf();
            }
            else
            {
                //no bidiVisual child
                if (_Settings.TargetIsRightToLeft)
                {
                    // A failed MoveToChild leaves the navigator on the property node, which is the
                    // node the helper is given.
                    Util.AddBidiVisualToTablePropertyNode(propertyNavigator);
                }
            }
        }

        public string PropertyNode
        {
            get
            {
                // Empty until SetAttribute has supplied a node.
                if (propertyNavigator == null)
                {
                    return string.Empty;
                }
                return propertyNavigator.OuterXml;
            }
        }
        #region Unused methods of the parent abstract class

        public override void SetContext(string contextName, AbstractResource value)
        {
        }

        public override void SetContextList(string listName)
        {
        }

        public override void SetSegmentId(string segmentId)
        {
        }

        public override void SetContextTable(string tableName)
        {
        }

        public override AbstractResource GetContext(string contextName)
        {
            return null;
        }
        #endregion
    }
}
