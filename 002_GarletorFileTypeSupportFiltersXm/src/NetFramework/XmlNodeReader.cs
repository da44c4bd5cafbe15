/*
 * Pulls the document one node at a time through a forward-only XML reader that uses the shared
 * settings, turning each reader node into the matching node object. Each node is stamped with the
 * line and position where it starts. Read skips reader node kinds that have no counterpart and
 * returns null at the end. An element carries its written attributes, each with its own position.
 * Every call advances the same reader, so nodes come strictly in document order.
 */
using System.IO;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using XmlNode = Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.XmlNode;
using XmlNodeType = System.Xml.XmlNodeType;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// Reads the nodes of a document with the .NET XML reader; each node is identified by where it
	/// starts. Attributes a DTD only defaults are not the document's and are left out.
	/// </summary>
	public sealed class XmlNodeReader : IXmlNodeReader
	{
		private readonly XmlReader _reader;
		private readonly IXmlLineInfo _lineInfo;

		public XmlNodeReader(Stream inputStream, Encoding encoding)
		{
			var textReader = encoding == null ? new StreamReader(inputStream, true) : new StreamReader(inputStream, encoding, true);
			_reader = XmlReader.Create(textReader, XmlReaderSettingsFactory.CreateReaderSettings());
			// Readers made by XmlReader.Create expose line information through this interface,
			// which CurrentId reads for every node.
			_lineInfo = (IXmlLineInfo)_reader;
		}

		public XmlNode Read()
		{
			// Loops so that node kinds CreateNode does not map are skipped without ending the
			// read.
			while (_reader.Read())
			{
				var node = CreateNode();
				if (node != null)
				{
					return node;
				}
			}
			return null;
		}

		private XmlNode CreateNode()
		{
			// The id is taken before any move to an attribute, so it is the node's own start.
			var id = CurrentId();
			switch (_reader.NodeType)
			{
				case XmlNodeType.Element:
					// An empty element such as <a/> is reported by the reader with IsEmptyElement
					// set and has no EndElement after it.
					var element = new ElementNode(id, _reader.Prefix, _reader.LocalName, _reader.NamespaceURI, _reader.IsEmptyElement);
					ReadAttributes(element);
					return element;
				case XmlNodeType.EndElement:
					return new EndElementNode(id, _reader.Name);
				case XmlNodeType.Text:
					return new TextNode(id, _reader.Value);
				case XmlNodeType.CDATA:
					return new CdataNode(id, _reader.Value);
				case XmlNodeType.Whitespace:
					return new WhitespaceNode(id, _reader.Value);
				case XmlNodeType.SignificantWhitespace:
					return new SignificantWhitespaceNode(id, _reader.Value);
				case XmlNodeType.Comment:
					return new CommentNode(id, _reader.Value);
				case XmlNodeType.ProcessingInstruction:
					return new ProcessingInstructionNode(id, _reader.Name, _reader.Value);
				case XmlNodeType.DocumentType:
					// For a document type, the reader exposes the public and system identifiers as
					// attributes and the internal subset as its Value.
					return new DocumentTypeNode(id, _reader.Name, _reader.GetAttribute("PUBLIC"), _reader.GetAttribute("SYSTEM"), _reader.Value);
				case XmlNodeType.XmlDeclaration:
					var declaration = new XmlDeclarationNode(id);
					while (_reader.MoveToNextAttribute())
					{
						// Declaration attributes such as version and encoding have no owner
						// element, hence the null.
						declaration.Attributes.Add(new AttributeNode(CurrentId(), _reader.Prefix, _reader.LocalName, _reader.NamespaceURI, _reader.Value, null));
					}
					// Returns the reader from the last attribute to the declaration itself before
					// the next Read.
					_reader.MoveToElement();
					return declaration;
				default:
					// Other kinds, for instance entity references or end-of-entity markers, give
					// null, and Read moves on.
					return null;
			}
		}

		private void ReadAttributes(ElementNode element)
		{
			while (_reader.MoveToNextAttribute())
			{
				// IsDefault marks attributes that only a DTD default supplies; these were never
				// written in the document.
				if (_reader.IsDefault)
				{
					continue;
				}
				element.Attributes.Add(new AttributeNode(CurrentId(), _reader.Prefix, _reader.LocalName, _reader.NamespaceURI, _reader.Value, element));
			}
			// Returns the reader from the last attribute to the element itself before the next
			// Read.
			_reader.MoveToElement();
		}

		private INodeIdentifier CurrentId()
		{
			return new XmlNodeIdentifier(_lineInfo.LineNumber, _lineInfo.LinePosition);
		}

		public void Dispose()
		{
			// Because the shared settings do not close the input, the caller still owns and must
			// close the stream.
			_reader.Dispose();
		}
	}
}
