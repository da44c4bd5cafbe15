using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Reads the W3C ITS 1.0 global rules of a document: the translateRule and withinTextRule elements of its its:rules
    /// elements (and of the rules files they link with xlink:href), in document order, as parser rules; and the
    /// prefixes the document binds to the ITS namespace, under which its local translate attributes stand. What can't
    /// be read (the document, a linked rules file, a rule without its selector) is told in <see cref="ErrorString"/>.
    /// </summary>
    public class ItsFileImporter
    {
        public const string ItsNamespaceUri = "http://www.w3.org/2005/11/its";
        private const string XLinkNamespaceUri = "http://www.w3.org/1999/xlink";

        private readonly StringBuilder _errors = new StringBuilder();
        private readonly List<string> _itsNamespacePrefixes = new List<string>();

        public ItsFileImporter(string itsFilePath)
        {
            Rules = new XmlParserRules();
            var document = Load(itsFilePath);
            if (document == null)
            {
                return;
            }

            foreach (XmlElement element in document.SelectNodes("//*"))
            {
                foreach (XmlAttribute attribute in element.Attributes)
                {
                    if (attribute.Prefix == "xmlns" && attribute.Value == ItsNamespaceUri && !_itsNamespacePrefixes.Contains(attribute.LocalName))
                    {
                        _itsNamespacePrefixes.Add(attribute.LocalName);
                    }
                }
            }
            ImportRules(document, itsFilePath);
        }

        /// <summary>
        /// The translate and within text rules of the document, in the order they stand.
        /// </summary>
        public XmlParserRules Rules { get; }

        public IList<string> ItsNamespacePrefixes => _itsNamespacePrefixes;

        /// <summary>
        /// What could not be read, one problem a line; empty when all went well.
        /// </summary>
        public string ErrorString => _errors.ToString();

        private void ImportRules(XmlDocument document, string filePath)
        {
            var namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("its", ItsNamespaceUri);
            foreach (XmlElement rules in document.SelectNodes("//its:rules", namespaces))
            {
                var link = rules.GetAttribute("href", XLinkNamespaceUri);
                if (link.Length > 0)
                {
                    var linkedPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(filePath)) ?? string.Empty, link);
                    var linked = Load(linkedPath);
                    if (linked != null)
                    {
                        ImportRules(linked, linkedPath);
                    }
                }

                foreach (XmlNode node in rules.ChildNodes)
                {
                    var rule = node as XmlElement;
                    if (rule == null || rule.NamespaceURI != ItsNamespaceUri)
                    {
                        continue;
                    }
                    var selector = rule.GetAttribute("selector");
                    if (rule.LocalName == "translateRule")
                    {
                        Add(selector, rule, () => Rules.TranslateRules.Add(new XmlParserTranslateRule(selector, rule.GetAttribute("translate"), "yes")));
                    }
                    else if (rule.LocalName == "withinTextRule")
                    {
                        Add(selector, rule, () => Rules.WithinTextRules.Add(new XmlParserWithinTextRule(selector, rule.GetAttribute("withinText"), "yes")));
                    }
                }
            }
        }

        private void Add(string selector, XmlElement rule, Action add)
        {
            if (selector.Length == 0)
            {
                _errors.AppendLine("The ITS rule " + rule.OuterXml + " has no selector.");
                return;
            }
            add();
        }

        private XmlDocument Load(string filePath)
        {
            try
            {
                var document = new XmlDocument { XmlResolver = null };
                using (var reader = XmlReader.Create(filePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    document.Load(reader);
                }
                return document;
            }
            catch (Exception exception)
            {
                _errors.AppendLine("The ITS rules of " + filePath + " can't be read: " + exception.Message);
                return null;
            }
        }
    }
}
