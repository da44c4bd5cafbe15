/*
 * Handles a file-info field whose XML value is a list of li elements in the RDF syntax namespace.
 * ExtractValue turns each item into text objects followed by a break object. SetValues writes the
 * entries back into the node's child elements and removes any children left over.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
  public class FileInfoLINode: FileInfoNodeBase
  {
      public FileInfoLINode(string caption, FileInfoTabs tab, string code, string additionalInfo, string contextType = null)
          : base(caption, tab, code, additionalInfo, contextType)
        {
        }

      public override void ExtractValue(XmlNode xmlNode, bool extractDiscretionaryBreaks)
      {
          // The list is created lazily; extraction appends to whatever the list already holds.
          if (NodeList == null)
          {
              NodeList = new List<SimpleObject>();
          }

          XPathNavigator textNodeNavigator = xmlNode.CreateNavigator();
          // Moves to the list container, the first child, so SelectChildren finds the li elements
          // beneath it.
          textNodeNavigator.MoveToFirstChild();

          foreach (XPathNavigator li in textNodeNavigator.SelectChildren("li", "http://www.w3.org/1999/02/22-rdf-syntax-ns#"))
          {               
              AddTextToList(li.Value, extractDiscretionaryBreaks);
              AddBreak();
          }
      }

        public override void SetValues(XmlNode xmlNode)
        {
            // counter walks NodeList in step with the child nodes; children beyond the end of
            // NodeList are marked for deletion.
            int counter = 0;
            xmlNode = xmlNode.FirstChild;
            var childNodesForDeleting = new List<XmlNode>();

            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                if (counter >= NodeList.Count)
                {
                    childNodesForDeleting.Add(child);
                    continue;
                }
                // Each kept child is expected to have a first child, such as a text node, whose
                // value is replaced.
                child.FirstChild.Value = (NodeList[counter++] as Text).TextValue;
            }

            // Children are removed only after the loop, because removing from ChildNodes while
            // enumerating it would disturb the enumeration.
            foreach (XmlNode child in childNodesForDeleting)
            {
                xmlNode.RemoveChild(child);
            }

        }

        private void AddBreak()
      {
          SimpleObject df = new BreakTag(-1);
          NodeList.Add(df);
      }
  }
}
