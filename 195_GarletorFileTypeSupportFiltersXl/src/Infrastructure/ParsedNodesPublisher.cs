using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Reads an XML document node by node and publishes each node, with its attributes, as an
    /// XmlNodeParsed message; the parser and the writer both read their input this way.
    /// </summary>
    internal static class ParsedNodesPublisher
    {
        public static void PublishAll(XmlTextReader reader, IMessagePublisher publisher)
        {
            while (reader.Read())
            {
                publisher.Publish(Snapshot(reader));
            }
        }

        /// <summary>
        /// The reader's current node with its attributes; the reader is back on the node after.
        /// </summary>
        public static XmlNodeParsed Snapshot(XmlTextReader reader)
        {
            var message = reader.NodeType == XmlNodeType.SignificantWhitespace ? new WhitespaceNodeParsed(reader) : new XmlNodeParsed(reader);
            if (reader.NodeType == XmlNodeType.Element || reader.NodeType == XmlNodeType.XmlDeclaration || reader.NodeType == XmlNodeType.DocumentType)
            {
                while (reader.MoveToNextAttribute())
                {
                    message.Attributes.Add(new XmlNodeAttributeParsed(reader));
                }

                reader.MoveToElement();
            }

            return message;
        }
    }
}
