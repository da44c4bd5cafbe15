using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    /// <summary>
    /// Represents complex content info node that contains more that one text field.
    /// </summary>
    internal sealed class ContentInfoComplexNode : ContentInfoSingleNode
    {
        /// <summary>
        /// Stays null until values are extracted or set, and HasValue reports false while it is
        /// null.
        /// </summary>
        private List<string> nodeValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoComplexNode"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="code">The code.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoComplexNode(string caption, string code, string additionalInfo)
            : base(caption, ContentInfoTabs.Table, code, "x-tm-table-cell", additionalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoComplexNode"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="tab">The tab.</param>
        /// <param name="code">The code.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoComplexNode(string caption, ContentInfoTabs tab, string code, string additionalInfo)
            : base(caption, tab, code, additionalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentInfoComplexNode" /> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="tab">The tab.</param>
        /// <param name="code">The code.</param>
        /// <param name="contextType">Type of the context.</param>
        /// <param name="additionalInfo">The additional information.</param>
        public ContentInfoComplexNode(
            string caption,
            ContentInfoTabs tab,
            string code,
            string contextType,
            string additionalInfo)
            : base(caption, tab, code, contextType, additionalInfo)
        {
        }

        /// <summary>
        /// Extracts the values.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        public override void ExtractValues(XPathNavigator navigator)
        {
            // Each extraction replaces any earlier list, so values are not accumulated across
            // calls.
            nodeValues = new List<string>();
            // The navigator is moved onto its first child, the container holding the RDF list
            // items, and stays moved for the caller.
            navigator.MoveToFirstChild();
            // Only rdf:li children in the RDF namespace are read, in document order, which matches
            // the order SetValues writes them back.
            foreach (XPathNavigator node in navigator.SelectChildren("li", "http://www.w3.org/1999/02/22-rdf-syntax-ns#"))
            {
                nodeValues.Add(node.Value);
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        public override void SetValues(XmlNode xmlNode)
        {
            // Values are written back by position: the n-th existing child gets the n-th stored
            // value.
            var index = 0;
            // Descends into the first child, the list container, mirroring the step taken in
            // ExtractValues.
            xmlNode = xmlNode.FirstChild;
            var nodesToBeRemoved = new List<XmlNode>();
            // Surplus children are collected first and removed afterwards, because removing while
            // iterating ChildNodes would disturb the enumeration.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // When there are fewer values than existing items, the extra items are dropped.
                // With 3 items and 2 values, the third item is removed. New items are never added,
                // so extra values beyond the existing count are not written.
                if (index >= nodeValues.Count)
                {
                    nodesToBeRemoved.Add(node);
                }
                else
                {
                    // Each item is expected to have a text child; an empty item has no FirstChild
                    // and would throw here.
                    node.FirstChild.Value = nodeValues[index++];
                }
            }

            foreach (var nodeToBeRemoved in nodesToBeRemoved)
            {
                xmlNode.RemoveChild(nodeToBeRemoved);
            }
        }

        /// <summary>
        /// Outputs the specified storer.
        /// </summary>
        /// <param name="storer">The storer.</param>
        public override void Output(BufferStorer storer)
        {
            // The base output writes the context and, when Value is set, its text before the list
            // items follow.
            base.Output(storer);
            
            // Create structure tags for elements from the Bag node.
            foreach (var nodeValue in nodeValues)
            {
                // Every list value is preceded by its own structure tag, so two values give two li
                // tags each followed by its text.
                storer.WriteStructureTag(IcmlParts.CreateStructureIcmlPart("<li>"));
                storer.WriteText(nodeValue);
            }
        }

        /// <summary>
        /// Determines whether instance of this class has value.
        /// </summary>
        /// <returns>true or false.</returns>
        public override bool HasValue() => nodeValues != null;

        /// <summary>
        /// Sets a node value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="newItem">If set to <c>true</c> create a new item.</param>
        public override void SetValue(string value, bool newItem)
        {
            if (nodeValues == null)
            {
                nodeValues = new List<string>();
            }

            // The first value always starts a new item even when newItem is false, so there is
            // always an item to append to.
            if (newItem || nodeValues.Count == 0)
            {
                nodeValues.Add(value);
            }
            else
            {
                // Without newItem, text is appended to the last item. For example, "ab" then "c"
                // gives one item "abc".
                nodeValues[nodeValues.Count - 1] += value;
            }
        }

        /// <summary>
        /// Sets a node value.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetValue(string value) => SetValue(value, false);

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A cloned instance of this.</returns>
        public override ContentInfoSingleNode Clone()
        {
            // Values are not copied; the clone starts empty and reports no value until filled.
            return new ContentInfoComplexNode(Caption, Tab, CaptionCode, ContextType, AdditionalInfo)
            {
                NodeName = NodeName
            };
        }
    }
}
