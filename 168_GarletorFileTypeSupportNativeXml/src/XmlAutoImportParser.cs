using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// The parser of the any-XML file type. When its settings hold no rules, it makes them from
    /// the document: every element is translated, and an element that stands in text beside
    /// other text (mixed content) becomes inline; all other elements are structure.
    /// </summary>
    public class XmlAutoImportParser : XmlParser
    {
        protected override bool DuringParsing()
        {
            if (ParserSettings.ParserRules.TranslateRules.Count == 0 && ParserSettings.ParserRules.WithinTextRules.Count == 0)
            {
                ImportRules(XmlDocument.DocumentElement);
            }
            return base.DuringParsing();
        }

        private void ImportRules(XmlElement root)
        {
            if (root == null)
            {
                return;
            }
            var inlineNames = new List<string>();
            foreach (XmlNode node in root.SelectNodes("//*"))
            {
                if (IsInMixedContent(node) && !inlineNames.Contains(node.Name))
                {
                    inlineNames.Add(node.Name);
                }
            }
            foreach (string name in inlineNames)
            {
                ParserSettings.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//" + name, "yes", "yes"));
            }
        }

        private static bool IsInMixedContent(XmlNode element)
        {
            XmlNode parent = element.ParentNode;
            if (parent == null || parent.NodeType != XmlNodeType.Element)
            {
                return false;
            }
            foreach (XmlNode sibling in parent.ChildNodes)
            {
                if ((sibling.NodeType == XmlNodeType.Text || sibling.NodeType == XmlNodeType.CDATA) && sibling.Value.Trim().Length > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
