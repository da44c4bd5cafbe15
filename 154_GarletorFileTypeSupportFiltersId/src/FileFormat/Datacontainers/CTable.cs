/*
 * Captures a table element's opening markup and its leading non-cell children as raw text while
 * reading, stores it in the owning story's NodePartTable under the table's UniqueId, and replays
 * it when writing. SetAttribute has to run before GetXML, or nothing is written. If no story is
 * found at either step, the table produces no output. The cells are not part of the stored text:
 * GetXML emits the container's child XML between the stored prefix and the closing tag.
 */
using System.IO;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CTable : AItemContainer
    {
        public CTable(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override string GetContextInfo()
        {
            return "garletor:table";
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitTable(this);
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            // Cloning keeps the caller's navigator where it was, since the capture below moves it
            // down into and across the children.
            curNav = curNav.Clone();
            string tableContent = GetTableContentUntilFirstCell(curNav);
            var story = GetStory(this);
            if (story == null)
            {
                return;
            }
            story.NodePartTable.Add(UniqueId, tableContent);
        }

        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            return new Dictionary<string, string>
            {
                {"uniqueid", UniqueId},
                {"id", Id}
            };
        }

        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            if (string.IsNullOrEmpty(UniqueId))
            {
                return;
            }
            var story = GetStory((AResource)resource);
            if (story == null || story.NodePartTable == null || !story.NodePartTable.ContainsKey(UniqueId))
            {
                return;
            }
            string tableContent = story.NodePartTable[UniqueId].ToString();
            // Stored text ending in "/>" is treated as a complete self-closing table, so no child
            // XML and no closing tag are written after it.
            if (tableContent.EndsWith("/>", System.StringComparison.Ordinal))
            {
                writer.Write(tableContent);
            }
            else
            {
                writer.Write(tableContent);
                GetChildXML(resource, writer);
                writer.Write("</Table>");
            }
        }

        private static string GetTableContentUntilFirstCell(XPathNavigator curNav)
        {
            StringBuilder tableContent = new StringBuilder();
            tableContent.Append(XPathProcessor.GetCurrentTagText(curNav));
            // Example: children A, B, Cell, C yield the tag text plus the outer XML of A and B;
            // the loop stops on reaching the Cell sibling, so C is never read either.
            if (curNav.MoveToFirstChild())
            {
                do
                {
                    tableContent.Append(XPathProcessor.GetOuterXml(curNav));
                } while (curNav.MoveToNext() && !curNav.Name.Equals("cell", System.StringComparison.OrdinalIgnoreCase));
            }
            return tableContent.ToString();
        }
    }
}
