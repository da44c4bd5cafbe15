/*
 * Reads a table-shaped content info block from RDF-style XML, keeps its cells, writes them back
 * into an XML node and emits them to the parser's output. ExtractValues builds the rows from a
 * navigator and must run first, since SetValues and Output walk the same rows list. SetValues
 * pairs each row with the target's element children by position and each cell with an element by
 * name. Output frames each row with a structure tag and gives each cell a context that names its
 * 1-based row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.Resources;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    /// <summary>
    /// A content info node that holds a table: one row for each item of its RDF list, one cell for each of the
    /// columns found in the item.
    /// </summary>
    internal sealed class ContentInfoTableNode : ContentInfoNodeBase
    {
        /// <summary>
        /// Column templates keyed by element name. Each matching element in an item gets a clone of
        /// its template, so the templates themselves are never filled.
        /// </summary>
        private readonly Dictionary<string, ContentInfoSingleNode> columns;
        /// <summary>
        /// Null until ExtractValues runs. Each inner list holds one row's cells in document order,
        /// and it is empty when an item has no known columns.
        /// </summary>
        private List<List<ContentInfoSingleNode>> rows;

        public ContentInfoTableNode(ContentInfoTabs tab, string caption, string code, string additionalInfo,
            Dictionary<string, ContentInfoSingleNode> columns)
            : base(tab, caption, code, additionalInfo)
        {
            this.columns = columns;
        }

        public override void ExtractValues(XPathNavigator navigator)
        {
            // A fresh list is made on each call, so extracting again replaces the earlier rows
            // rather than appending to them.
            rows = new List<List<ContentInfoSingleNode>>();
            navigator.MoveToFirstChild();
            foreach (XPathNavigator item in navigator.SelectChildren("li", ContentInfoXmlNodes.RdfElementNamespace))
            {
                var row = new List<ContentInfoSingleNode>();
                // Every descendant element, not only the direct children, is checked against the
                // column names, so a field nested deeper inside an item still becomes a cell.
                foreach (XPathNavigator field in item.SelectDescendants(XPathNodeType.Element, false))
                {
                    ContentInfoSingleNode column;
                    if (columns.TryGetValue(field.Name, out column))
                    {
                        var cell = column.Clone();
                        cell.NodeName = field.Name;
                        // A clone is handed over, so the cell moves its own copy of the navigator
                        // rather than the iterator's current node.
                        cell.ExtractValues(field.Clone());
                        row.Add(cell);
                    }
                }
                // Added even when empty, so row indexes keep matching list item positions for
                // SetValues.
                rows.Add(row);
            }
        }

        public override void SetValues(XmlNode xmlNode)
        {
            // Counts element children only, so whitespace or comment nodes between items do not
            // shift which row is written where; for example, the second element child gets
            // rows[1].
            int index = 0;
            foreach (XmlNode item in xmlNode.FirstChild.ChildNodes)
            {
                // Items past the last extracted row are left unchanged.
                if (item.NodeType != XmlNodeType.Element || index >= rows.Count)
                {
                    continue;
                }

                foreach (var cell in rows[index++])
                {
                    // Cells are matched by the NodeName stored at extraction, searching the whole
                    // subtree of the item.
                    var field = FindElement(item, cell.NodeName);
                    if (field != null)
                    {
                        cell.SetValues(field);
                    }
                }
            }
        }

        /// <summary>
        /// Each row is a structure under the table's field; each cell is written under its column.
        /// </summary>
        public override void Output(BufferStorer storer)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                // Each row opens with a "<tr>" structure tag; this method writes no closing tag.
                storer.WriteStructureTag(IcmlParts.CreateStructureIcmlPart("<tr>"));
                foreach (var cell in rows[i])
                {
                    var contextProperties = TagFactory.CreateDefaultContext(storer.PropertiesFactory);
                    SetBaseContextInfo(storer.PropertiesFactory, contextProperties);
                    // Inserted at index 0, so the row context comes first, ahead of the default
                    // and base contexts. The number is 1-based, so the first row is labelled "1".
                    contextProperties.Contexts.Insert(0, TagFactory.CreateContextTagForSingleNode(
                        storer.PropertiesFactory,
                        "x-tm-table-row",
                        (i + 1).ToString(CultureInfo.InvariantCulture),
                        Caption,
                        AdditionalInfo));
                    cell.Output(storer, contextProperties);
                }
            }
        }

        /// <summary>
        /// False before ExtractValues has run, and when the block had no list items.
        /// </summary>
        public override bool HasValue() => rows != null && rows.Count > 0;

        /// <summary>
        /// A depth-first search in document order. It returns the first element with this name
        /// below parent, never parent itself, or null when there is none.
        /// </summary>
        private static XmlNode FindElement(XmlNode parent, string name)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (child.Name == name)
                {
                    return child;
                }
                var found = FindElement(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
