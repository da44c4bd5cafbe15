using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    /// <summary>
    /// Base of the readers and writers of the package parts. A reader walks the part with XPath and fills the document
    /// model through the data processor; a writer walks the part read from its input file and writes it to the output
    /// file, copying what it does not change and taking what it changes from the data processor.
    /// </summary>
    public abstract class XPathProcessor
    {
        /// <summary>The namespace of the package elements (idPkg:Story, idPkg:Graphic, ...).</summary>
        public const string PackageNamespace = "http://ns.adobe.com/AdobeInDesign/idml/1.0/packaging";

        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private XmlNamespaceManager _namespaceManager;

        protected XPathProcessor(CDataProcessor dataProcessor)
        {
            Processor = dataProcessor;
        }

        protected CDataProcessor Processor { get; }

        /// <summary>
        /// What a writer writes before the part's nodes; the package parts open with this declaration.
        /// </summary>
        protected virtual string XmlHeader
        {
            get { return "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n"; }
        }

        protected virtual void InitNamespaceManager(XmlNamespaceManager manager)
        {
            manager.AddNamespace("idPkg", PackageNamespace);
        }

        /// <summary>
        /// A reader's work. Unless a reader says otherwise, the current object of the data processor takes its
        /// attributes from the part's document element.
        /// </summary>
        protected virtual void MainProcessing(XPathNavigator navigator)
        {
            var element = navigator.SelectSingleNode("/*");
            if (element != null)
            {
                Processor.SetNodeReferences(element);
            }
        }

        /// <summary>
        /// A writer's work. Unless a writer says otherwise, the part is written back as it was read.
        /// </summary>
        protected virtual void MainProcessing(XPathNavigator navigator, TextWriter result)
        {
            ForEach(navigator, "child::node()", CopyEntireTag, result);
        }

        public void RunParser(string inputFile)
        {
            var navigator = Load(inputFile);
            MainProcessing(navigator);
        }

        public void RunWriter(string inputFile, string outputFile)
        {
            var navigator = Load(inputFile);
            using (var result = new StreamWriter(outputFile, false, Utf8))
            {
                result.Write(XmlHeader);
                MainProcessing(navigator, result);
            }
        }

        private XPathNavigator Load(string inputFile)
        {
            XPathDocument document;
            using (var reader = XmlReader.Create(inputFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                document = new XPathDocument(reader, XmlSpace.Preserve);
            }
            var navigator = document.CreateNavigator();
            _namespaceManager = new XmlNamespaceManager(navigator.NameTable);
            InitNamespaceManager(_namespaceManager);
            return navigator;
        }

        #region selecting

        protected XPathNodeIterator Select(XPathNavigator navigator, string xpath)
        {
            return navigator.Select(xpath, _namespaceManager);
        }

        protected XPathNavigator SelectSingleNode(XPathNavigator navigator, string xpath)
        {
            return navigator.SelectSingleNode(xpath, _namespaceManager);
        }

        protected void ForEach(XPathNavigator navigator, string xpath, ParserAction<XPathNavigator> action)
        {
            foreach (XPathNavigator node in Select(navigator, xpath))
            {
                action(node.Clone());
            }
        }

        protected void ForEach(XPathNavigator navigator, string xpath, ParserActionWithParams<XPathNavigator> action, params object[] parameters)
        {
            foreach (XPathNavigator node in Select(navigator, xpath))
            {
                action(node.Clone(), parameters);
            }
        }

        /// <summary>
        /// <paramref name="onExists"/> runs once, before the first node, when the path selects any.
        /// </summary>
        protected void ForEach(XPathNavigator navigator, string xpath, SimpleAction onExists, ParserAction<XPathNavigator> action)
        {
            var first = true;
            foreach (XPathNavigator node in Select(navigator, xpath))
            {
                if (first)
                {
                    onExists();
                    first = false;
                }
                action(node.Clone());
            }
        }

        protected void ForEach(XPathNavigator navigator, string xpath, WriterAction<XPathNavigator> action, TextWriter result)
        {
            foreach (XPathNavigator node in Select(navigator, xpath))
            {
                action(node.Clone(), result);
            }
        }

        protected void ForEach(XPathNavigator navigator, string xpath, WriterActionWithParams<XPathNavigator> action, TextWriter result, params object[] parameters)
        {
            foreach (XPathNavigator node in Select(navigator, xpath))
            {
                action(node.Clone(), result, parameters);
            }
        }

        protected void IfExistsProcessNode(XPathNavigator navigator, string xpath, ParserAction<XPathNavigator> action)
        {
            var node = SelectSingleNode(navigator, xpath);
            if (node != null)
            {
                action(node);
            }
        }

        protected void IfExistsProcessNode(XPathNavigator navigator, string xpath, ParserActionWithParams<XPathNavigator> action, params object[] parameters)
        {
            var node = SelectSingleNode(navigator, xpath);
            if (node != null)
            {
                action(node, parameters);
            }
        }

        /// <summary>
        /// The attribute's value, or <paramref name="defaultValue"/> where the element has no such attribute.
        /// </summary>
        protected static string GetAttribute(XPathNavigator navigator, string name, string defaultValue)
        {
            var attributes = navigator.Clone();
            return attributes.MoveToAttribute(name, string.Empty) ? attributes.Value : defaultValue;
        }

        /// <summary>
        /// The text of the node the path selects, or null where it selects none.
        /// </summary>
        protected string GetNodeValue(XPathNavigator navigator, string xpath)
        {
            return SelectSingleNode(navigator, xpath)?.Value;
        }

        #endregion

        #region writing

        /// <summary>
        /// The element's start tag with its namespace declarations and attributes.
        /// </summary>
        protected static void WriteFullTagStart(XPathNavigator navigator, TextWriter result)
        {
            result.Write(StartTag(navigator, null, null));
            result.Write('>');
        }

        protected static void WriteFullTagEnd(XPathNavigator navigator, TextWriter result)
        {
            result.Write("</");
            result.Write(navigator.Name);
            result.Write('>');
        }

        /// <summary>
        /// The element's start tag up to its attributes, which the writer writes one by one (<see cref="CopyAttribute"/>,
        /// <see cref="AddAttribute"/>) before <see cref="WriteTagEnd"/> closes it.
        /// </summary>
        protected static void WriteTagStart(XPathNavigator navigator, TextWriter result)
        {
            result.Write('<');
            result.Write(navigator.Name);
            result.Write(NamespaceDeclarations(navigator));
        }

        /// <summary>
        /// Closes the start tag written by <see cref="WriteTagStart"/>: an element without children is closed at once.
        /// </summary>
        protected static void WriteTagEnd(XPathNavigator navigator, TextWriter result)
        {
            result.Write(navigator.HasChildren ? ">" : "/>");
        }

        /// <summary>
        /// The attribute the navigator stands on, as it was.
        /// </summary>
        protected static void CopyAttribute(XPathNavigator navigator, TextWriter result)
        {
            AddAttribute(navigator.Name, navigator.Value, result);
        }

        protected static void AddAttribute(string name, string value, TextWriter result)
        {
            result.Write(' ');
            result.Write(name);
            result.Write("=\"");
            result.Write(EscapeAttribute(value ?? string.Empty));
            result.Write('"');
        }

        /// <summary>
        /// The element's start tag with the attribute set to the value (added where the element has none), closed at
        /// once where the element has no children.
        /// </summary>
        protected static void UpdateAttribute(string name, string value, XPathNavigator navigator, TextWriter result)
        {
            result.Write(StartTag(navigator, name, value));
            WriteTagEnd(navigator, result);
        }

        /// <summary>
        /// The node as it was: an element with all it holds, a text, a comment or a processing instruction.
        /// </summary>
        protected static void CopyEntireTag(XPathNavigator navigator, TextWriter result)
        {
            result.Write(GetOuterXml(navigator));
        }

        /// <summary>
        /// The start tag of the element the navigator stands on; an element without children is closed at once.
        /// </summary>
        public static string GetCurrentTagText(XPathNavigator navigator)
        {
            return StartTag(navigator, null, null) + (navigator.HasChildren ? ">" : "/>");
        }

        public static string GetOuterXml(XPathNavigator navigator)
        {
            switch (navigator.NodeType)
            {
                case XPathNodeType.Text:
                case XPathNodeType.Whitespace:
                case XPathNodeType.SignificantWhitespace:
                    return EscapeText(navigator.Value);
                case XPathNodeType.Element:
                    var builder = new StringBuilder();
                    builder.Append(StartTag(navigator, null, null));
                    if (!navigator.HasChildren)
                    {
                        return builder.Append("/>").ToString();
                    }
                    builder.Append('>');
                    var child = navigator.Clone();
                    child.MoveToFirstChild();
                    do
                    {
                        builder.Append(GetOuterXml(child));
                    }
                    while (child.MoveToNext());
                    return builder.Append("</").Append(navigator.Name).Append('>').ToString();
                default:
                    return navigator.OuterXml;
            }
        }

        public static string EscapeText(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r", "&#xD;");
        }

        public static string EscapeAttribute(string value)
        {
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace("\"", "&quot;")
                .Replace("\t", "&#x9;").Replace("\n", "&#xA;").Replace("\r", "&#xD;");
        }

        private static string StartTag(XPathNavigator navigator, string replacedAttribute, string replacement)
        {
            var builder = new StringBuilder();
            builder.Append('<').Append(navigator.Name).Append(NamespaceDeclarations(navigator));
            var replaced = false;
            var attributes = navigator.Clone();
            if (attributes.MoveToFirstAttribute())
            {
                do
                {
                    var value = attributes.Value;
                    if (replacedAttribute != null && attributes.Name == replacedAttribute)
                    {
                        value = replacement;
                        replaced = true;
                    }
                    builder.Append(' ').Append(attributes.Name).Append("=\"").Append(EscapeAttribute(value)).Append('"');
                }
                while (attributes.MoveToNextAttribute());
            }
            if (replacedAttribute != null && !replaced)
            {
                builder.Append(' ').Append(replacedAttribute).Append("=\"").Append(EscapeAttribute(replacement ?? string.Empty)).Append('"');
            }
            return builder.ToString();
        }

        /// <summary>
        /// The namespace declarations the element makes itself.
        /// </summary>
        private static string NamespaceDeclarations(XPathNavigator navigator)
        {
            var builder = new StringBuilder();
            var namespaces = navigator.Clone();
            if (namespaces.MoveToFirstNamespace(XPathNamespaceScope.Local))
            {
                do
                {
                    var prefix = namespaces.LocalName;
                    builder.Append(prefix.Length == 0 ? " xmlns" : " xmlns:" + prefix).Append("=\"").Append(EscapeAttribute(namespaces.Value)).Append('"');
                }
                while (namespaces.MoveToNextNamespace(XPathNamespaceScope.Local));
            }
            return builder.ToString();
        }

        #endregion
    }
}
