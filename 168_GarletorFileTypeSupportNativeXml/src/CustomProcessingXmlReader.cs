/*
 * Wraps another XmlReader and forwards its node and attribute members unchanged; extra work
 * happens only in Read. Each element node that Read reaches is counted, and its prefixed xmlns
 * declarations are copied into the namespace manager. The first unprefixed element that has a
 * non-empty namespace URI registers that URI under DefaultNamespacePrefix. Copying the
 * declarations and mapping the default namespace happen only when the manager is a
 * CustomXmlNamespaceManager; with any other manager, only the count and HasDefaultNamespace are
 * updated. The counts and mappings are filled only as far as the caller has advanced with Read.
 */
using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Reads through another reader, counting the elements (for the parser's progress) and noting
    /// whether elements sit in a default namespace. The first default namespace is mapped to the
    /// parser's default prefix, so XPath rules without a prefix can match such elements.
    /// </summary>
    public class CustomProcessingXmlReader : XmlReader
    {
        /// <summary>
        /// The first default namespace URI is registered under this prefix, so a query can name an
        /// element that has no prefix in the document.
        /// </summary>
        public const string DefaultNamespacePrefix = "garletor_default_ns_prefix";

        private readonly XmlReader _reader;
        private readonly XmlNamespaceManager _namespaceManager;

        public CustomProcessingXmlReader(XmlReader reader, XmlNamespaceManager namespaceManager)
        {
            _reader = reader;
            _namespaceManager = namespaceManager;
        }

        /// <summary>
        /// Counts start tags only; end tags, text and attributes are not counted, and an empty
        /// element such as &lt;a/&gt; counts once.
        /// </summary>
        public int NumberOfElements { get; private set; }

        /// <summary>
        /// Set once and never cleared, so the first default namespace is the only one that gets
        /// mapped.
        /// </summary>
        public bool HasDefaultNamespace { get; private set; }

        public override bool Read()
        {
            bool result = _reader.Read();
            if (result && _reader.NodeType == XmlNodeType.Element)
            {
                NumberOfElements++;
                // Runs before the default-namespace check; because it moves the reader back to the
                // element, the Prefix and NamespaceURI read below belong to the element and not to
                // an attribute.
                KeepNamespaceDeclarations();
                // Example: <doc xmlns="urn:a"> has an empty Prefix and the URI "urn:a", so it
                // matches; <x:doc xmlns:x="urn:a"> and a <doc> with no namespace do not.
                if (!HasDefaultNamespace && _reader.Prefix.Length == 0 && _reader.NamespaceURI.Length > 0)
                {
                    HasDefaultNamespace = true;
                    var custom = _namespaceManager as CustomXmlNamespaceManager;
                    if (custom != null)
                    {
                        // SetCustomNamespace overwrites any entry the prefix already has.
                        custom.SetCustomNamespace(DefaultNamespacePrefix, _reader.NamespaceURI);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The prefixes the element declares stay known to the namespace manager after the document is read, so that
        /// the XPath selectors of the rules can use them.
        /// </summary>
        private void KeepNamespaceDeclarations()
        {
            var custom = _namespaceManager as CustomXmlNamespaceManager;
            // Nothing is recorded without a CustomXmlNamespaceManager, and for an element without
            // attributes the reader is not moved.
            if (custom == null || !_reader.MoveToFirstAttribute())
            {
                return;
            }
            do
            {
                // Only a prefixed declaration (xmlns:p) has the prefix "xmlns"; a default
                // declaration xmlns="..." has an empty prefix and is left to the default-namespace
                // check in Read.
                if (_reader.Prefix == "xmlns")
                {
                    // AddDocumentNamespace keeps an existing entry, so a prefix set by the
                    // settings or by an earlier element keeps its first URI.
                    custom.AddDocumentNamespace(_reader.LocalName, _reader.Value);
                }
            }
            while (_reader.MoveToNextAttribute());
            // Returns to the element so that the caller sees the element node after Read, as
            // though no attributes had been visited.
            _reader.MoveToElement();
        }

        public override XmlNodeType NodeType => _reader.NodeType;
        public override string LocalName => _reader.LocalName;
        public override string NamespaceURI => _reader.NamespaceURI;
        public override string Prefix => _reader.Prefix;
        public override string Value => _reader.Value;
        public override int Depth => _reader.Depth;
        public override string BaseURI => _reader.BaseURI;
        public override bool IsEmptyElement => _reader.IsEmptyElement;
        public override int AttributeCount => _reader.AttributeCount;
        public override bool EOF => _reader.EOF;
        public override ReadState ReadState => _reader.ReadState;
        public override XmlNameTable NameTable => _reader.NameTable;
        public override bool IsDefault => _reader.IsDefault;
        public override XmlSpace XmlSpace => _reader.XmlSpace;
        public override string XmlLang => _reader.XmlLang;
        public override string GetAttribute(string name) => _reader.GetAttribute(name);
        public override string GetAttribute(string name, string namespaceURI) => _reader.GetAttribute(name, namespaceURI);
        public override string GetAttribute(int i) => _reader.GetAttribute(i);
        public override bool MoveToAttribute(string name) => _reader.MoveToAttribute(name);
        public override bool MoveToAttribute(string name, string ns) => _reader.MoveToAttribute(name, ns);
        public override void MoveToAttribute(int i) => _reader.MoveToAttribute(i);
        public override bool MoveToFirstAttribute() => _reader.MoveToFirstAttribute();
        public override bool MoveToNextAttribute() => _reader.MoveToNextAttribute();
        public override bool MoveToElement() => _reader.MoveToElement();
        public override bool ReadAttributeValue() => _reader.ReadAttributeValue();
        public override string LookupNamespace(string prefix) => _reader.LookupNamespace(prefix);
        public override void ResolveEntity() => _reader.ResolveEntity();
        public override void Close() => _reader.Close();
    }
}
