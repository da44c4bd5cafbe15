/*
 * Reads the whole document into memory once, then answers XPath queries on it. Matches come back
 * as identifiers built from the line and position where each node starts. Both this selector and
 * the node reader build their readers from the shared reader settings, so the identifiers given
 * here can be compared with those the node reader gives. The index that EvaluateOnNode uses is
 * built on its first call and kept until Dispose.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// Evaluates XPaths on a document read into an XPath document; nodes are identified as the node
	/// reader identifies them (where they start). Prefixes in the XPaths are those of the namespaces
	/// given.
	/// </summary>
	public sealed class XPathNodeSelector : IXPathNodeSelector
	{
		private readonly XPathNavigator _navigator;
		private readonly XmlNamespaceManager _namespaceManager;
		private Dictionary<INodeIdentifier, XPathNavigator> _nodesById;

		public XPathNodeSelector(Stream inputStream, Encoding encoding, IEnumerable<XmlNamespace> xmlNamespaces)
		{
			// With no encoding given, the stream reader detects it from a byte order mark. When an
			// encoding is given, a byte order mark still overrides it.
			var textReader = encoding == null ? new StreamReader(inputStream, true) : new StreamReader(inputStream, encoding, true);
			// The shared settings set CloseInput to false, so disposing this reader leaves the
			// caller's stream open.
			using (var reader = XmlReader.Create(textReader, XmlReaderSettingsFactory.CreateReaderSettings()))
			{
				// Preserve keeps whitespace text, as the node reader does, and the navigator keeps
				// the reader's line information, which GetId casts to.
				_navigator = new XPathDocument(reader, XmlSpace.Preserve).CreateNavigator();
			}
			_namespaceManager = new XmlNamespaceManager(_navigator.NameTable);
			foreach (var xmlNamespace in xmlNamespaces ?? Enumerable.Empty<XmlNamespace>())
			{
				// Empty prefixes are skipped. A prefix that is already bound, such as "xml" or one
				// given earlier in the list, keeps its first binding. A null Uri is bound as an
				// empty string.
				if (!string.IsNullOrEmpty(xmlNamespace.Prefix) && _namespaceManager.LookupNamespace(xmlNamespace.Prefix) == null)
				{
					_namespaceManager.AddNamespace(xmlNamespace.Prefix, xmlNamespace.Uri ?? string.Empty);
				}
			}
		}

		/// <summary>
		/// Select throws if the expression does not yield a node set. For example, "//p |
		/// //p/text()" returns ids only for the p elements.
		/// </summary>
		public IEnumerable<INodeIdentifier> SelectNodes(string xPath)
		{
			var ids = new List<INodeIdentifier>();
			var iterator = _navigator.Select(xPath, _namespaceManager);
			while (iterator.MoveNext())
			{
				var node = iterator.Current;
				if (node.NodeType == XPathNodeType.Element || node.NodeType == XPathNodeType.Attribute)
				{
					ids.Add(GetId(node));
				}
			}
			return ids;
		}

		public string EvaluateOnNode(INodeIdentifier nodeId, string xPath)
		{
			if (_nodesById == null)
			{
				_nodesById = new Dictionary<INodeIdentifier, XPathNavigator>();
				// The index is built lazily on the first call and covers every element and
				// attribute; namespace declarations are not attribute nodes in XPath, so they are
				// not included.
				var all = _navigator.Select("//* | //@*");
				while (all.MoveNext())
				{
					// Clone is needed because the iterator moves Current on. A later node at the
					// same position replaces an earlier one rather than throwing.
					_nodesById[GetId(all.Current)] = all.Current.Clone();
				}
			}
			if (!_nodesById.TryGetValue(nodeId, out var node))
			{
				// An id that is not in the index gives an empty string, not an error.
				return string.Empty;
			}
			var result = node.Evaluate(xPath, _namespaceManager);
			if (result is XPathNodeIterator iterator)
			{
				// For a node set, the result is the string value of its first node only.
				return iterator.MoveNext() ? iterator.Current.Value : string.Empty;
			}
			// Numbers and booleans are formatted with the invariant culture, so count(*) giving 3
			// becomes "3" and true becomes "True".
			return System.Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture);
		}

		public bool HasNode(string xPath)
		{
			var result = _navigator.Evaluate(xPath, _namespaceManager);
			switch (result)
			{
				case XPathNodeIterator iterator:
					return iterator.MoveNext();
				case bool found:
					return found;
				// A number or string result gives true whatever its value, so "count(//x)" is true
				// even when it is 0.
				default:
					return result != null;
			}
		}

		private static INodeIdentifier GetId(XPathNavigator node)
		{
			// The cast holds because the navigator comes from a document that was loaded with line
			// information.
			var lineInfo = (IXmlLineInfo)node;
			return new XmlNodeIdentifier(lineInfo.LineNumber, lineInfo.LinePosition);
		}

		public void Dispose()
		{
			// This only drops the index; the loaded document lives as long as the selector does.
			_nodesById = null;
		}
	}
}
