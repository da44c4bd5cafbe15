using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Writes an element of the original with its attributes, each through the first specialized
    /// consumer that takes it (which writes it anew) or as it was; then the specialized consumers
    /// write the attributes the element lacked.
    /// </summary>
    internal class MessageWithRoutedAttributesWriter
    {
        private readonly XmlTextWriter _writer;
        private readonly List<ISpecializedAttributeConsumer> _specializedAttributeConsumers;

        public MessageWithRoutedAttributesWriter(XmlTextWriter writer, List<ISpecializedAttributeConsumer> specializedAttributeConsumers)
        {
            _writer = writer;
            _specializedAttributeConsumers = specializedAttributeConsumers;
        }

        public virtual void Write(XmlNodeParsed message)
        {
            _writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
            foreach (var attribute in message.Attributes)
            {
                var consumer = _specializedAttributeConsumers.FirstOrDefault(candidate => candidate.CanConsume(attribute));
                if (consumer != null)
                {
                    consumer.Consume(attribute);
                }
                else
                {
                    _writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, attribute.Value);
                }
            }

            foreach (var consumer in _specializedAttributeConsumers)
            {
                consumer.WriteIfNotConsumed();
            }

            if (message.IsEmptyElement)
            {
                _writer.WriteEndElement();
            }
        }
    }
}
