using System.Collections.Generic;
using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// A namespace manager that lets readers and XPath queries resolve prefixes the document does
    /// not declare: configured override namespaces and the parser's default namespace prefix come
    /// from its own dictionary, and any other unknown prefix gets a temporary URI that the parser
    /// strips from tag content later. It also records the namespaces declared while reading.
    /// </summary>
    public class CustomXmlNamespaceManager : XmlNamespaceManager
    {
        public const string TemporaryNamespaceUri = XmlFilterNames.XmlGarletorNamespaceUri;

        private readonly Dictionary<string, string> _customNamespaces = new Dictionary<string, string>();
        private readonly List<string> _namespaceList = new List<string>();

        public CustomXmlNamespaceManager(XmlNameTable nameTable)
            : base(nameTable)
        {
        }

        /// <summary>
        /// Whether prefixes are also looked up in the manager's own dictionary.
        /// </summary>
        public bool LookupCustomDictionary { get; set; }

        /// <summary>
        /// When true, a prefix the document declares keeps the document's URI; otherwise a
        /// configured override namespace replaces it.
        /// </summary>
        public bool AllowDocumentUriOverride { get; set; }

        public void AddOverrideNamespace(string prefix, string uri)
        {
            _customNamespaces[prefix ?? string.Empty] = uri;
        }

        public override void AddNamespace(string prefix, string uri)
        {
            base.AddNamespace(prefix, uri);
            if (!_namespaceList.Contains(uri))
            {
                _namespaceList.Add(uri);
            }
        }

        public override string LookupNamespace(string prefix)
        {
            string custom = null;
            bool hasCustom = LookupCustomDictionary && prefix != null && _customNamespaces.TryGetValue(prefix, out custom);
            if (hasCustom && !AllowDocumentUriOverride)
            {
                return custom;
            }

            string uri = base.LookupNamespace(prefix);
            if (uri != null)
            {
                return uri;
            }
            if (hasCustom)
            {
                return custom;
            }
            if (string.IsNullOrEmpty(prefix))
            {
                return uri;
            }
            // An undeclared prefix (a fragment or a missing declaration) must not stop reading.
            return TemporaryNamespaceUri;
        }

        /// <summary>
        /// Whether a namespace with this URI was declared since the list was last cleared.
        /// </summary>
        public bool FindNamespace(string ns)
        {
            return _namespaceList.Contains(ns);
        }

        public void ClearNamespaceList()
        {
            _namespaceList.Clear();
        }

        /// <summary>
        /// A prefix the document declares; the namespaces the settings give keep their place.
        /// </summary>
        internal void AddDocumentNamespace(string prefix, string uri)
        {
            if (!_customNamespaces.ContainsKey(prefix))
            {
                _customNamespaces[prefix] = uri;
            }
        }

        internal void SetCustomNamespace(string prefix, string uri)
        {
            _customNamespaces[prefix] = uri;
        }
    }
}
