/*
 * Message that carries a snapshot of the XML reader's current node: its type, names, value, depth,
 * line position and flags. The values are copied because the reader's properties change on every
 * Read call.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages
{
	internal class XmlNodeParsed : IMessage
	{
		public virtual XmlNodeType NodeType { get; protected set; }

		public virtual string Name { get; protected set; }

		public virtual string LocalName { get; protected set; }

		public virtual string Prefix { get; protected set; }
		
		public virtual string NamespaceURI { get; protected set; }

		public virtual string Value { get; protected set; }

		public virtual int Depth { get; protected set; }

		public virtual int AttributeCount { get; protected set; }

		public virtual int LineNumber { get; protected set; }

		public virtual int LinePosition { get; protected set; }

		public virtual bool EOF { get; protected set; }

		public virtual bool IsEmptyElement { get; protected set; }

		public virtual bool HasAttributes { get; protected set; }

		public virtual bool HasValue { get; protected set; }

		/// <summary>
		/// Starts empty in every constructor; the reader constructor records AttributeCount and
		/// HasAttributes but does not read the attributes themselves into this list.
		/// </summary>
		public virtual List<XmlNodeAttributeParsed> Attributes { get; protected set; }

		public XmlNodeParsed()
		{
			Attributes = new List<XmlNodeAttributeParsed>();
		}

		/// <summary>
		/// Reads the reader at its current position; for an empty element such as &lt;br/&gt;,
		/// IsEmptyElement is true and the reader reports no separate end node.
		/// </summary>
		public XmlNodeParsed(XmlTextReader reader) : this()
		{
			NodeType = reader.NodeType;
			Name = reader.Name;
			LocalName = reader.LocalName;
			Prefix = reader.Prefix;
			NamespaceURI = reader.NamespaceURI;
			Value = reader.Value;
			Depth = reader.Depth;
			AttributeCount = reader.AttributeCount;
			LineNumber = reader.LineNumber;
			LinePosition = reader.LinePosition;
			EOF = reader.EOF;
			IsEmptyElement = reader.IsEmptyElement;
			HasAttributes = reader.HasAttributes;
			HasValue = reader.HasValue;
		}
	}
}
