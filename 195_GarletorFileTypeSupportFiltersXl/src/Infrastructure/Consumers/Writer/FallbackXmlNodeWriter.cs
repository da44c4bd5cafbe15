/*
 * Copies each parsed node to the XmlTextWriter according to its node type, and skips any node that
 * the context reports, by its depth, as lying inside a replaced element. Node types that the
 * switch does not name, such as the XML declaration, produce no output here.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a node of the original to the target file as it was, unless it lies inside an
    /// element whose content the paragraph unit's content replaces. The XML declaration is left to
    /// its own consumer.
    /// </summary>
    internal class FallbackXmlNodeWriter : IConsume<XmlNodeParsed>
    {
        protected readonly WriterProcessingContext Context;
        protected readonly XmlTextWriter Writer;

        public FallbackXmlNodeWriter(WriterProcessingContext context, XmlTextWriter writer)
        {
            Context = context;
            Writer = writer;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
            // Only the node's depth is passed; the context keeps the depth of the element being
            // replaced and decides.
            if (Context.IsInsideReplacedElement(message.Depth))
            {
                return;
            }

            switch (message.NodeType)
            {
                case XmlNodeType.Element:
                    Writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
                    // Attributes are copied with their prefix and namespace, so namespaced
                    // attributes keep their qualification.
                    message.Attributes.ForEach(attribute => Writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, attribute.Value));
                    // An empty element has no separate EndElement node, so it must be closed here;
                    // WriteEndElement lets the writer use the self-closing form.
                    if (message.IsEmptyElement)
                    {
                        Writer.WriteEndElement();
                    }
                    break;
                case XmlNodeType.EndElement:
                    // WriteFullEndElement always writes a separate end tag, so an element written
                    // with start and end tags but no content is not shortened to the self-closing
                    // form.
                    Writer.WriteFullEndElement();
                    break;
                case XmlNodeType.Text:
                    // WriteString escapes markup characters such as < and & in the text.
                    Writer.WriteString(message.Value);
                    break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    Writer.WriteWhitespace(message.Value);
                    break;
                case XmlNodeType.CDATA:
                    Writer.WriteCData(message.Value);
                    break;
                case XmlNodeType.Comment:
                    Writer.WriteComment(message.Value);
                    break;
                case XmlNodeType.ProcessingInstruction:
                    Writer.WriteProcessingInstruction(message.Name, message.Value);
                    break;
                case XmlNodeType.DocumentType:
                    var attributes = new AttributeFinder(message);
                    // The PUBLIC and SYSTEM identifiers come from the node's attributes. An empty
                    // internal subset is passed as null, so no empty brackets are written.
                    Writer.WriteDocType(message.Name, attributes.Value("PUBLIC"), attributes.Value("SYSTEM"), string.IsNullOrEmpty(message.Value) ? null : message.Value);
                    break;
                case XmlNodeType.EntityReference:
                    // The entity reference is written as a reference, not expanded.
                    Writer.WriteEntityRef(message.Name);
                    break;
            }
        }
    }
}
